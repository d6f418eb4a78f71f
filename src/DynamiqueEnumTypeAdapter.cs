namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
    
    /// <summary>
    /// Type adapter for DynamiqueEnumType
    /// </summary>
    internal class DynamiqueEnumTypeAdapter : SerializerAdapterBase<DynamiqueEnumType>
    {
        /// <summary> Initializes a new instance of the <see cref="DynamiqueEnumTypeAdapter" /> class.</summary>
        /// <param name="provider">Serializer provider</param>
        /// <param name="managementLevelService">Management level service</param>
        /// <param name="version">The current version</param>
        /// <param name="isMetadata">Value mentioning if metadata should be serialized or not</param>
        public DynamiqueEnumTypeAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Reads the specified XML and generates a <see cref="DynamiqueEnumType"/> object for the stream.
        /// </summary>
        /// <param name="reader">The System.Xml.XmlReader stream from which the System.Xml.Serialization.XmlSerializer containing the object is deserialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            // A fresh item is built on every read, so fields missing from the XML keep the
            // constructor defaults rather than values from an earlier read.
            DynamiqueEnumType item = new DynamiqueEnumType();

            if (!reader.IsEmptyElement)
            {
                // The name of the opening element marks where this object ends, so the loop stops
                // at its own end tag and not at the end tag of a nested child.
                string endNode = reader.Name; 
                // The EOF check ends the loop on a truncated document instead of reading forever.
                while (!reader.EOF && !(reader.Name == endNode && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                           case "Value":
                                // A missing or unreadable value falls back to 0, as passed to the
                                // helper.
                                item.Value = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                           case "Name":
                                item.Name = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            default:  
                                // Unknown elements are stepped over one node at a time, so tags
                                // from other format versions are ignored rather than failing the
                                // load.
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
                // An empty element has no end tag, so one Read moves past it and the item keeps
                // its defaults.
                reader.Read(); 
            }

            // Value is assigned even for an empty element, so a read never leaves the previous
            // value in place.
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
                // Nothing is written when Value is null, and reading such an empty element gives a
                // default item, not null.
                ReadWriteXmlHelper.WriteInteger(writer, "Value", this.Value.Value);
                ReadWriteXmlHelper.WriteString(writer, "Name", this.Value.Name);
            }
        }
    }
}
