namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.DataLogging
{
    /// <summary>
    /// What triggers a data-logging block to log a record.
    /// </summary>
    public enum DataLoggingType
    {
        TriggeredByOneInput
    }
}
