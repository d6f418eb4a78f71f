namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou
{
    /// <summary>
    /// A subroutine run on the event it is linked to.
    /// </summary>
    public class EventPou : Subroutine
    {
        public EventPou()
        {
        }

        public EventPou(Subroutine source)
            : base(source)
        {
        }

        public string LinkedEvent { get; set; }
    }
}
