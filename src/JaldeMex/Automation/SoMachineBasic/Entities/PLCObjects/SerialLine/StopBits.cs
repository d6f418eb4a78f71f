namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// Number of stop bits of a serial line.
    /// </summary>
    public enum StopBits
    {
        One,
        Two
    }
}
