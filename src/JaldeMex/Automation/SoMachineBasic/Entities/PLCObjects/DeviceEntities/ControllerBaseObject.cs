using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities
{
    /// <summary>
    /// A device with communication ports: an Ethernet port and an optional additional serial line.
    /// </summary>
    public class ControllerBaseObject : DeviceObject
    {
        public EthernetEntity EthernetConfiguration { get; set; }

        public SerialLineEntity AdditionalSerialLineConfiguration { get; set; }
    }
}
