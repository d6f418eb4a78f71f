/*
 * Modbus TCP settings of an Ethernet port, built on the IO scanner base. The constructor creates
 * an empty Devices collection, so remote servers can be added without a null check.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network
{
    /// <summary>
    /// Modbus TCP settings of an Ethernet port, with its IO scanner and remote servers.
    /// </summary>
    public class ModbusEntity : IoScannerEntityBase
    {
        public ModbusEntity()
        {
            Devices = new Collection<RemoteServer>();
        }

        public string IpMasterAddress { get; set; }

        public bool UseTimeout { get; set; }

        /// <summary>
        /// Timeout is stored apart from the UseTimeout flag and keeps its value whatever that flag
        /// holds.
        /// </summary>
        public int Timeout { get; set; }

        public int SlavePort { get; set; }

        /// <summary>
        /// UnitId is nullable, so null, meaning no unit id set, is kept distinct from a unit id of
        /// 0.
        /// </summary>
        public int? UnitId { get; set; }

        public int HoldingRegister { get; set; }

        public int InputRegister { get; set; }

        public bool ModbusServerEnabled { get; set; }

        public bool IsIoScanner { get; set; }

        public Collection<RemoteServer> Devices { get; set; }
    }
}
