namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.Program;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
    
    /// <summary>
    /// Type adapter for FastTaskConfiguration
    /// </summary>
    internal class FastTaskConfigurationAdapter : SerializerAdapterBase<FastTaskConfiguration>
    {
        /// <summary> Initializes a new instance of the <see cref="FastTaskConfigurationAdapter" /> class.</summary>
        /// <param name="provider">Serializer provider</param>
        /// <param name="managementLevelService">Management level service</param>
        /// <param name="version">The current version</param>
        /// <param name="isMetadata">Value mentioning if metadata should be serialized or not</param>
        public FastTaskConfigurationAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Reads the specified XML and generates a <see cref="FastTaskConfiguration"/> object for the stream.
        /// </summary>
        /// <param name="reader">The System.Xml.XmlReader stream from which the System.Xml.Serialization.XmlSerializer containing the object is deserialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            // Each read starts from a new configuration, so elements that are absent keep the
            // constructor defaults.
            FastTaskConfiguration item = new FastTaskConfiguration();

            if (!reader.IsEmptyElement)
            {
                // The loop stops at the end tag of this same element name, which keeps nested tags
                // from ending it too early.
                string endNode = reader.Name; 
                while (!reader.EOF && !(reader.Name == endNode && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                           case "Period":
                                // A period that is missing or not a number becomes 0.
                                item.Period = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                           case "FastTaskSubroutine":
                                item.FastTaskSubroutine = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            default:  
                                // Unknown children are skipped node by node, so extra fields from
                                // other versions do not fail the load.
                                reader.Read();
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
                // An empty element is passed over with one Read and gives a default configuration.
                reader.Read(); 
            }

            // The result is assigned in every case, replacing whatever Value held before.
            this.Value = item;
        }

        /// <summary>
        /// Writes the specified XML.
        /// </summary>
        /// <param name="writer">The System.Xml.XmlWriter stream to which the System.Xml.Serialization.XmlSerializer serializes the object instance.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // Write property[s]
            if (this.Value != null)
            {
                // Nothing is written for a null Value, so reading it back gives a default
                // configuration, not null.
                ReadWriteXmlHelper.WriteInteger(writer, "Period", this.Value.Period);
                ReadWriteXmlHelper.WriteString(writer, "FastTaskSubroutine", this.Value.FastTaskSubroutine);
            }
        }
    }
}
