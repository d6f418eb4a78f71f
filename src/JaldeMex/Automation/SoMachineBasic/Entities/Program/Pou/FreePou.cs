namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou
{
    /// <summary>
    /// A subroutine run only when called (no task, no event).
    /// </summary>
    public class FreePou : Subroutine
    {
    }
}
