namespace JaldeMex.Automation.SoMachineBasic.Entities.Program
{
    /// <summary>
    /// The state the controller starts in after power-up; files store the member name.
    /// </summary>
    public enum StartingModeEnum
    {
        StartInPreviousState,
        StartInStop,
        StartInRun
    }
}
