namespace JaldeMex.Automation.SoMachineBasic.Entities.Metadatas
{
    /// <summary>
    /// Where the program allows multi-operand instructions and multiple function blocks.
    /// </summary>
    public class MultiOperandRangesMetadata
    {
        public bool MultiFbAllowed { get; set; }

        public bool MultiOperandInMastAndFreePouRangeAllowed { get; set; }

        public bool MultiOperandInFastPouRangeAllowed { get; set; }

        public bool MultiOperandInUdfPouRangeAllowed { get; set; }

        public bool MultiOperandInUdfbPouRangeAllowed { get; set; }
    }
}
