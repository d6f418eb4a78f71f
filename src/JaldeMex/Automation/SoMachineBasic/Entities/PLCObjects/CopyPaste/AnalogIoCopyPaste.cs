using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.CopyPaste
{
    /// <summary>
    /// Copy/paste payload holding an analog IO.
    /// </summary>
    public class AnalogIoCopyPaste : HardwareCopyPaste
    {
        public AnalogIO AnalogIo { get; set; }
    }
}
