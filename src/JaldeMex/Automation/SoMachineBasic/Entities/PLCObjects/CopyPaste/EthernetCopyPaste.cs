using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.CopyPaste
{
    /// <summary>
    /// Copy/paste payload holding an Ethernet configuration.
    /// </summary>
    public class EthernetCopyPaste : HardwareCopyPaste
    {
        public EthernetEntity EthernetEntity { get; set; }
    }
}
