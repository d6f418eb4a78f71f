namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;
    
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;

    /// <summary>
    /// Memory double word adapter
    /// </summary>
    internal class MemoryDoubleWordAdapter : SerializerAdapterBase<MemoryDoubleWord>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryDoubleWordAdapter"/> class.
        /// </summary>
        /// <param name="provider">The object serializer provider.</param>
        /// <param name="managementLevelService">The management level service.</param>
        /// <param name="version">The adapter version.</param>
        /// <param name="isMetadata">Is serialized object a metatadata object.</param>
        public MemoryDoubleWordAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Reads the XML from the specified reader.
        /// </summary>
        /// <param name="reader">An <see cref="XmlReader"/> object.</param>
        public override void ReadXml(XmlReader reader)
        {
            // Every child element goes to the shared memory-object reader, so this adapter adds no
            // fields of its own.
            MemoryDoubleWord value = new MemoryDoubleWord();

            if (!reader.IsEmptyElement)
            {
                string parentName = reader.Name;

                // Stops on this element's end tag and leaves the reader there; EOF guards against
                // a truncated document.
                while (!reader.EOF && !((reader.Name == parentName) && (reader.NodeType == XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            default:
                                // The shared reader must advance the reader past the element; if
                                // it did not, this loop would never end.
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
                // An empty element has no end tag to look for, so it is consumed with one Read and
                // the defaults stay.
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
