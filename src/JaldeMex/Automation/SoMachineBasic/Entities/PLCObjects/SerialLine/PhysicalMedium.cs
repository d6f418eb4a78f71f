namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// Physical layer of a serial line.
    /// </summary>
    public enum PhysicalMedium
    {
        Rs485,
        Rs232
    }
}
