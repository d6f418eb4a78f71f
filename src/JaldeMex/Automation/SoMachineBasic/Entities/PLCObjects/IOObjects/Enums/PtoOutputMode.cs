namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums
{
    /// <summary>
    /// Output mode of a PTO axis.
    /// </summary>
    public enum PtoOutputMode
    {
        PulseDirection
    }
}
