using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.CopyPaste
{
    /// <summary>
    /// Copy/paste payload holding a high speed counter.
    /// </summary>
    public class HighSpeedCounterCopyPaste : HardwareCopyPaste
    {
        public HighSpeedCounter HighSpeedCounter { get; set; }
    }
}
