namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive
{
    /// <summary>
    /// Drive (%DRV) a drive block commands; may be stored as its number.
    /// </summary>
    public enum DriveAxis
    {
        Drv0
    }
}
