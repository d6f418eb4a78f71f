using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.CopyPaste
{
    /// <summary>
    /// Copy/paste payload holding a pulse train output.
    /// </summary>
    public class PulseTrainOutputCopyPaste : HardwareCopyPaste
    {
        public PulseTrainOutput PulseTrainOutput { get; set; }
    }
}
