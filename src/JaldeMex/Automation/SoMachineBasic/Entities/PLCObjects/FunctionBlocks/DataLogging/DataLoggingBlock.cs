using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.DataLogging
{
    /// <summary>
    /// Data-logging block: the records it logs, how logging is triggered and the maximum file size.
    /// </summary>
    public class DataLoggingBlock : FunctionBlockBase
    {
        public DataLoggingBlock()
        {
            Records = new Collection<DataLoggingRecord>();
        }

        public override string AddressId
        {
            get { return "DATALOG"; }
        }

        public Collection<DataLoggingRecord> Records { get; set; }

        public bool AddDateTime { get; set; }

        public DataLoggingType DataLoggingType { get; set; }

        public int MaxFileSize { get; set; }
    }
}
