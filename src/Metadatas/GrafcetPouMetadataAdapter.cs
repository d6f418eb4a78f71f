using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Metadatas
{
    /// <summary>
    /// Grafcet pou Metadata Adapter
    /// </summary>
    internal class GrafcetPouMetadataAdapter : SerializerAdapterBase<GrafcetPouMetadata>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GrafcetPouMetadataAdapter"/> class.
        /// </summary>
        /// <param name="provider">serializer provider</param>
        /// <param name="managementLevelService">service to set management levels.</param>
        /// <param name="version">Project version</param>
        /// <param name="isMetadata">Specifies whether it is serialized for metadata or not</param>
        public GrafcetPouMetadataAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Deserializes the object from XML.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> stream from which the object is deserialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            // Fields missing from the XML keep the defaults of a new GrafcetPouMetadata.
            var readValue = new GrafcetPouMetadata();

            if (!reader.IsEmptyElement)
            {
                string rootElementName = reader.Name;

                while (!reader.EOF && !(reader.Name == rootElementName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "GrafcetNumber":
                                // GrafcetNumber falls back to 0 when its text cannot be read as an
                                // integer.
                                readValue.GrafcetNumber = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "Name":
                                readValue.Name = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Comment":
                                readValue.Comment = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "GrafcetNodePouMetadatas":
                                // Items are added to the collection created by the constructor, so
                                // this depends on GrafcetNodePouMetadatas being non-null on a new
                                // instance.
                                ReadWriteXmlHelper.ReadObjectCollection(
                                    reader,
                                    SerializerProvider,
                                    CurrentVersion,
                                    IsMetadata,
                                    readValue.GrafcetNodePouMetadatas,
                                    typeof(GrafcetNodePouMetadata));
                                break;
                            default:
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
                // An empty element gives default metadata and moves the reader past the tag.
                reader.Read();
            }

            Value = readValue;
        }

        /// <summary>
        /// Serializes the object to XML.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> stream to which the object is serialized.</param>
        public override void WriteXml(XmlWriter writer)
        {            
            // Unlike the other adapters here, there is no null check, so a null Value throws.
            ReadWriteXmlHelper.WriteInteger(writer, "GrafcetNumber", Value.GrafcetNumber);
            ReadWriteXmlHelper.WriteString(writer, "Name", Value.Name);
            ReadWriteXmlHelper.WriteString(writer, "Comment", Value.Comment);
            ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "GrafcetNodePouMetadatas", Value.GrafcetNodePouMetadatas);
        }
    }
}
