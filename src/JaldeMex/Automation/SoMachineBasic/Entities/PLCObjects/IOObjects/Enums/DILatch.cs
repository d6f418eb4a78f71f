namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums
{
    /// <summary>
    /// Latching of an expansion module's discrete input.
    /// </summary>
    public enum DILatch
    {
        DLAT
    }
}
