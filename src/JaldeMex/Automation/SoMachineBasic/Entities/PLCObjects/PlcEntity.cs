/*
 * Groups the controller hardware description: the CPU, two cartridge slots, expansion modules and
 * the embedded serial line.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects
{
    /// <summary>
    /// The controller hardware: CPU, cartridges, expansion modules and embedded serial line.
    /// </summary>
    public class PlcEntity
    {
        public PlcEntity()
        {
            // The constructor creates only Extensions and the serial line, so callers can add
            // modules or set line settings straight away; Cpu and both cartridges stay null until
            // they are assigned.
            Extensions = new Collection<ModuleExtensionObject>();
            SerialLineConfiguration = new SerialLineEntity();
        }

        public CpuDeviceObject Cpu { get; set; }

        public Collection<ModuleExtensionObject> Extensions { get; set; }

        public CartridgeObject Cartridge1 { get; set; }

        public CartridgeObject Cartridge2 { get; set; }

        public SerialLineEntity SerialLineConfiguration { get; set; }
    }
}
