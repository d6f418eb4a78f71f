namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums
{
    /// <summary>
    /// Time window of a high speed counter used as a frequency meter; files store the member name.
    /// </summary>
    public enum HscTimeWindowEnum
    {
        TimeWindow_100MS,
        TimeWindow_1S
    }
}
