using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// Base of the devices scanned by an IO scanner: identity, init requests, channels and modules.
    /// </summary>
    public abstract class IoScannerDeviceEntityBase
    {
        /// <summary>
        /// Starts with the given module extensions, or with none when null.
        /// </summary>
        protected IoScannerDeviceEntityBase(ObservableCollection<ModuleExtensionObject> modulesExtensionObject)
        {
            InitRequests = new Collection<SerialLineIoScannerInitRequestEntity>();
            Channels = new Collection<SerialLineIoScannerChannelEntity>();
            ModulesExtensionObject = modulesExtensionObject ?? new ObservableCollection<ModuleExtensionObject>();
        }

        public int DeviceId { get; set; }

        public string Name { get; set; }

        public string Address { get; set; }

        public IoScannerDeviceType DeviceGeneralType { get; set; }

        public string DeviceTypeName { get; set; }

        public int DeviceTypeId { get; set; }

        public string SlaveAddress { get; set; }

        public string ResponseTime { get; set; }

        public string ResetVariable { get; set; }

        public Collection<SerialLineIoScannerInitRequestEntity> InitRequests { get; set; }

        public Collection<SerialLineIoScannerChannelEntity> Channels { get; set; }

        public ObservableCollection<ModuleExtensionObject> ModulesExtensionObject { get; set; }
    }
}
