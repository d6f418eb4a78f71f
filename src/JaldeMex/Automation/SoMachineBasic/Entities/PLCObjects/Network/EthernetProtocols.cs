namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network
{
    /// <summary>
    /// Frame format of the Ethernet port.
    /// </summary>
    public enum EthernetProtocols
    {
        EthernetII
    }
}
