namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums
{
    /// <summary>
    /// Kind of timer block (on delay, off delay, pulse); files store the member name.
    /// </summary>
    public enum TimerTypeEnum
    {
        TON,
        TOF,
        TP
    }
}
