namespace JaldeMex.Automation.SoMachineBasic.Entities.Metadatas
{
    /// <summary>
    /// A symbol or comment entry of a field of a module extension behind a bus coupler.
    /// </summary>
    public class BuscouplerModuleExtensionMetadata
    {
        /// <summary>
        /// The kind of entry; files store the member name.
        /// </summary>
        public enum EntryType
        {
            Comment
        }

        public EntryType Entry { get; set; }

        public short AddressBC { get; set; }

        public short AddressDevice { get; set; }

        public short AddressModuleExtension { get; set; }

        public short AddressField { get; set; }

        public string Symbol { get; set; }

        public string Comment { get; set; }
    }
}
