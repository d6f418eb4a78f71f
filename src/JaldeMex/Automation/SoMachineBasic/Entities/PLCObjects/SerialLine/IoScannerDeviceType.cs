namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// Kind of device scanned by an IO scanner.
    /// </summary>
    public enum IoScannerDeviceType
    {
        Drive,
        Generic
    }
}
