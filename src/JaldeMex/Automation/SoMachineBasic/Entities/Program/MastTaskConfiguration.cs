namespace JaldeMex.Automation.SoMachineBasic.Entities.Program
{
    /// <summary>
    /// The master task: cyclic or periodic scan, and the period when periodic.
    /// </summary>
    public class MastTaskConfiguration
    {
        public bool UsePeriodScanMode { get; set; }

        public int PeriodScan { get; set; }
    }
}
