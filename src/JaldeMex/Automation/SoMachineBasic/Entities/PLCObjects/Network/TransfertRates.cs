namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network
{
    /// <summary>
    /// Speed and duplex of the Ethernet port.
    /// </summary>
    public enum TransfertRates
    {
        Auto
    }
}
