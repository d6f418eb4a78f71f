namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// Parity of a serial line.
    /// </summary>
    public enum Parity
    {
        None,
        Even,
        Odd
    }
}
