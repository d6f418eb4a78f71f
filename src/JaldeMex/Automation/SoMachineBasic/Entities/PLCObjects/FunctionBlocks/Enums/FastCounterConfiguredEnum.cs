namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums
{
    /// <summary>
    /// How a fast counter is configured; files store the member name.
    /// </summary>
    public enum FastCounterConfiguredEnum
    {
        NotConfigured,
        UpCounter,
        DownCounter
    }
}
