namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// Status bit of a device scanned by an IO scanner.
    /// </summary>
    public class DigitalIoScannerStatus : BasePlcObject
    {
    }
}
