namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// Counter block (%Ci): preset, and whether the preset can be adjusted online.
    /// </summary>
    public class Counter : BasePlcObject
    {
        public Counter()
        {
            Preset = DefaultPreset;
            Adjustable = true;
        }

        public uint Preset { get; set; }

        public bool Adjustable { get; set; }

        public uint DefaultPreset
        {
            get { return 9999; }
        }
    }
}
