namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// Status word of a device or channel scanned by an IO scanner (%IWNS).
    /// </summary>
    public class RegisterIoScannerStatus : BasePlcObject
    {
    }
}
