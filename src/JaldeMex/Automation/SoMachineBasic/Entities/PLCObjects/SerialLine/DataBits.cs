namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// Number of data bits of a serial line.
    /// </summary>
    public enum DataBits
    {
        Bits7,
        Bits8
    }
}
