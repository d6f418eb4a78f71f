using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// A Modbus slave device scanned by the serial line IO scanner.
    /// </summary>
    public class SerialLineIoScannerDeviceEntity : IoScannerDeviceEntityBase
    {
        public SerialLineIoScannerDeviceEntity()
            : this(null)
        {
        }

        public SerialLineIoScannerDeviceEntity(ObservableCollection<ModuleExtensionObject> modulesExtensionObject)
            : base(modulesExtensionObject)
        {
        }
    }
}
