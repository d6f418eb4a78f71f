namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;

    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;

    /// <summary>
    /// Memory word adapter
    /// </summary>
    internal class MemoryWordAdapter : SerializerAdapterBase<MemoryWord>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryWordAdapter"/> class.
        /// </summary>
        /// <param name="provider">The object serializer provider.</param>
        /// <param name="managementLevelService">The management level service.</param>
        /// <param name="version">The adapter version.</param>
        /// <param name="isMetadata">Is serialized object a metatadata object.</param>
        public MemoryWordAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Reads the XML from the specified reader.
        /// </summary>
        /// <param name="reader">An <see cref="XmlReader"/> object.</param>
        public override void ReadXml(XmlReader reader)
        {
            // The word adds no fields; every child goes to the shared memory-object reader.
            MemoryWord value = new MemoryWord();

            if (!reader.IsEmptyElement)
            {
                string parentName = reader.Name;

                // Ends on this element's end tag, which is left unread; EOF stops a truncated
                // file.
                while (!reader.EOF && !((reader.Name == parentName) && (reader.NodeType == XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            default:
                                // The shared reader has to move the reader forward, or this loop
                                // repeats on the same node.
                                MotherClassAdapterServices.MemoryObjectXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value);
                                break;
                        }
                    }
                    else
                    {
                        reader.Read();
                    }
                }
            }
            else
            {
                // An empty element carries no data and has no end tag, so one Read consumes it.
                reader.Read();
            }

            this.Value = value;
        }

        /// <summary>
        /// Writes the XML from the specified writer.
        /// </summary>
        /// <param name="writer">An <see cref="XmlWriter"/> object.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value != null)
            {
                MotherClassAdapterServices.MemoryObjectXmlWriter(writer, this.SerializerProvider, this.ManagementLevelService, this.CurrentVersion, this.IsMetadata, this.Value);
            }
        }
    }
}
