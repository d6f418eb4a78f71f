using JaldeMex.Automation.SoMachineBasic.Entities.Program;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Metadatas
{
    /// <summary>
    /// Links a loop or condition element of the program to its label.
    /// </summary>
    public class LoopCondLabelRelationMetadata
    {
        public int Label { get; set; }

        public int Index { get; set; }

        public ProgramElementTypes Type { get; set; }
    }
}
