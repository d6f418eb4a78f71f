/*
 * Base for the serial line and Modbus TCP IO scanners. It holds the digital and register objects
 * mapped to scanned devices, their status words and the drives that are scanned. The constructor
 * creates all seven collections empty, so callers can add items without null checks. The setters
 * still let a caller replace a whole collection.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// Base of the IO scanners (serial line and Modbus TCP): the objects they map and the drives they scan.
    /// </summary>
    public abstract class IoScannerEntityBase
    {
        protected IoScannerEntityBase()
        {
            DigitalInputsIoScanner = new Collection<DigitalIoScanner>();
            DigitalOutputsIoScanner = new Collection<DigitalIoScanner>();
            RegisterInputsIoScanner = new Collection<RegisterIoScanner>();
            RegisterOutputsIoScanner = new Collection<RegisterIoScanner>();
            RegisterDeviceStatusIoScanner = new Collection<RegisterIoScannerStatus>();
            RegisterInputsStatusIoScanner = new Collection<RegisterIoScannerStatus>();
            Drives = new Collection<Drive>();
        }

        /// <summary>
        /// Inputs and outputs share the DigitalIoScanner type, so only the collection an item sits
        /// in shows its direction.
        /// </summary>
        public Collection<DigitalIoScanner> DigitalInputsIoScanner { get; set; }

        public Collection<DigitalIoScanner> DigitalOutputsIoScanner { get; set; }

        /// <summary>
        /// Register inputs and outputs follow the same rule: both use RegisterIoScanner.
        /// </summary>
        public Collection<RegisterIoScanner> RegisterInputsIoScanner { get; set; }

        public Collection<RegisterIoScanner> RegisterOutputsIoScanner { get; set; }

        /// <summary>
        /// Two collections share RegisterIoScannerStatus, one for device status words and one for
        /// input status words.
        /// </summary>
        public Collection<RegisterIoScannerStatus> RegisterDeviceStatusIoScanner { get; set; }

        public Collection<RegisterIoScannerStatus> RegisterInputsStatusIoScanner { get; set; }

        public Collection<Drive> Drives { get; set; }
    }
}
