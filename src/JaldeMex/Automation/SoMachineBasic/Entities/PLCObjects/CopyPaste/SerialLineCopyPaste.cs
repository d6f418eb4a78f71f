using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.CopyPaste
{
    /// <summary>
    /// Copy/paste payload holding a serial line and its IO scanner.
    /// </summary>
    public class SerialLineCopyPaste : HardwareCopyPaste
    {
        public SerialLineIoScannerEntity SerialLineIoScannerEntity { get; set; }

        public SerialLineEntity SerialLineEntity { get; set; }
    }
}
