using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// The Modbus IO scanner of a serial line and the slave devices it scans.
    /// </summary>
    public class SerialLineIoScannerEntity : IoScannerEntityBase
    {
        public SerialLineIoScannerEntity()
        {
            Devices = new Collection<SerialLineIoScannerDeviceEntity>();
        }

        public TransmissionMode TransmissionMode { get; set; }

        public Collection<SerialLineIoScannerDeviceEntity> Devices { get; set; }
    }
}
