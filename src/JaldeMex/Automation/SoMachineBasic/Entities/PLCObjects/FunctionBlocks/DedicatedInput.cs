namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// A dedicated input of a high speed counter: whether it is activated, editable and available.
    /// </summary>
    public class DedicatedInput
    {
        public uint Index { get; set; }

        public bool Editable { get; set; }

        public bool Activated { get; set; }

        public bool IsAvailable { get; set; }
    }
}
