namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// Number of data bits of a modem connection.
    /// </summary>
    public enum ModemDataBits
    {
        _7
    }
}
