/*
 * Models the controller CPU as a ControllerBaseObject with a cartridge slot layout and four lists
 * of network objects. The DeviceObject constructor runs first and creates the inherited IO
 * collections. This constructor then adds only the four network collections.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities
{
    /// <summary>
    /// The controller CPU: cartridge slot layout and the network objects it exchanges.
    /// </summary>
    public class CpuDeviceObject : ControllerBaseObject
    {
        public CpuDeviceObject()
        {
            InputAssemblys = new Collection<NetworkObject>();
            OutputAssemblys = new Collection<NetworkObject>();
            InputRegisters = new Collection<NetworkObject>();
            HoldingRegisters = new Collection<NetworkObject>();
        }

        /// <summary>
        /// MaxCartridge is not checked against the two slot layouts below. Slots C1 and C2 each
        /// have their own translation and size pair, all zero on a new instance.
        /// </summary>
        public int MaxCartridge { get; set; }

        public int C1TranslationX { get; set; }

        public int C1TranslationY { get; set; }

        public int C2TranslationX { get; set; }

        public int C2TranslationY { get; set; }

        public int C1SizeX { get; set; }

        public int C1SizeY { get; set; }

        public int C2SizeX { get; set; }

        public int C2SizeY { get; set; }

        public Collection<NetworkObject> InputAssemblys { get; set; }

        public Collection<NetworkObject> OutputAssemblys { get; set; }

        public Collection<NetworkObject> InputRegisters { get; set; }

        public Collection<NetworkObject> HoldingRegisters { get; set; }
    }
}
