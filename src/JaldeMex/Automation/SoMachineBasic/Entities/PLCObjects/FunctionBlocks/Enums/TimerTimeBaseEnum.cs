namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums
{
    /// <summary>
    /// Time base of a timer preset; files store the member name.
    /// </summary>
    public enum TimerTimeBaseEnum
    {
        TimeBase_MS,
        TimeBase_10MS,
        TimeBase_100MS,
        TimeBase_S,
        TimeBase_MIN
    }
}
