namespace JaldeMex.Automation.SoMachineBasic.Entities.Program
{
    /// <summary>
    /// The fast (periodic) task: its period and the subroutine it runs.
    /// </summary>
    public class FastTaskConfiguration
    {
        public int Period { get; set; }

        public string FastTaskSubroutine { get; set; }
    }
}
