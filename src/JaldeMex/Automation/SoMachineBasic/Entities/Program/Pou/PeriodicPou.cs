namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou
{
    /// <summary>
    /// A subroutine run by the periodic (fast) task.
    /// </summary>
    public class PeriodicPou : Subroutine
    {
        public PeriodicPou()
        {
        }

        public PeriodicPou(Subroutine source)
            : base(source)
        {
        }
    }
}
