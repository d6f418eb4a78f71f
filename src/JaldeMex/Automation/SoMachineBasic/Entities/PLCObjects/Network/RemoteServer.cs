/*
 * Describes a Modbus TCP server scanned by the Ethernet IO scanner. It adds two unit identifier
 * strings to the device fields shared with serial line scanned devices.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network
{
    /// <summary>
    /// A Modbus TCP server scanned by the controller's Ethernet IO scanner.
    /// </summary>
    public class RemoteServer : IoScannerDeviceEntityBase
    {
        /// <summary>
        /// Passes null, so the base constructor gives this server a new, empty module extension
        /// collection.
        /// </summary>
        public RemoteServer()
            : this(null)
        {
        }

        public RemoteServer(ObservableCollection<ModuleExtensionObject> modulesExtensionObject)
            : base(modulesExtensionObject)
        {
        }

        public string InitRequestUnitId { get; set; }

        public string ChannelUnitId { get; set; }
    }
}
