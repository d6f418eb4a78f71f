namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network
{
    /// <summary>
    /// How the Ethernet port gets its IP address.
    /// </summary>
    public enum IpAllocationModes
    {
        FixedAddress,
        Dhcp,
        Bootp
    }
}
