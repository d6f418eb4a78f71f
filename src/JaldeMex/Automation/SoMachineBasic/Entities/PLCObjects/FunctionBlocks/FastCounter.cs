using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// Fast counter block (%FCi): input, configuration, preset and word or double-word counting.
    /// </summary>
    public class FastCounter : BasePlcObject
    {
        public string Input { get; set; }

        public FastCounterConfiguredEnum Configured { get; set; }

        public bool UseDoubleWord { get; set; }

        public uint Preset { get; set; }
    }
}
