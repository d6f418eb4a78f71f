namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.DataLogging
{
    /// <summary>
    /// One record of a data-logging block: its index and the object it logs.
    /// </summary>
    public class DataLoggingRecord
    {
        public int Index { get; set; }

        public string Value { get; set; }
    }
}
