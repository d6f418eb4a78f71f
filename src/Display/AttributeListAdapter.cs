/*
 * Maps an AttributeList to and from XML by delegating its parts to other adapters through the
 * serializer provider. Those parts are one nested AttributeType and three collections holding
 * AttributeAlignment, AttributeFont and AttributeOffset items. ReadXml dispatches on child element
 * names and skips the rest. WriteXml writes the four parts in a fixed order under the same names.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Serializer adapter for AttributeList class.
    /// </summary>
    internal class AttributeListAdapter : SerializerAdapterBase<AttributeList>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the AttributeListAdapter class.
        /// </summary>
        /// <param name="provider">Serializer provider.</param>
        /// <param name="managementLevelService">ManagementLevelService.</param>
        /// <param name="version">Version to be managed.</param>
        /// <param name="isMetadata">Flag to indicate if the serializer applies to metadata or not.</param>
        public AttributeListAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region ReadXml

        /// <summary>
        /// Reading of AttributeList XML node.
        /// </summary>
        /// <param name="reader">Xml Reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            var value = new AttributeList();

            if (!reader.IsEmptyElement)
            {
                var nodeName = reader.Name;
                // The loop stops only at the end tag named like the opening element; every branch
                // advances the reader.
                while (!(reader.Name == nodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Type":
                                // The result of ReadObject is cast with as, so anything other than
                                // an AttributeType leaves Type null.
                                value.Type = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.Type, typeof(AttributeType)) as AttributeType;
                                break;
                            case "Alignments":
                                // The collections are filled in place rather than assigned, so
                                // this relies on a new AttributeList already holding non-null
                                // collections.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, value.Alignments, typeof(AttributeAlignment));
                                break;
                            case "FontsSize":
                                // The element named FontsSize holds AttributeFont items, each read
                                // by the adapter the provider supplies for that type.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, value.FontsSize, typeof(AttributeFont));
                                break;
                            case "Offsets":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, value.Offsets, typeof(AttributeOffset));
                                break;
                            default:                                
                                // Unknown elements advance the reader by one node, so their
                                // children are scanned by this same loop.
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
                // A self-closing element yields an AttributeList with only what its constructor
                // sets.
                reader.Read();
            }

            Value = value;
        }
        #endregion

        #region WriteXml

        /// <summary>
        /// Writing of AttributeList XML node.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Type is written through the provider, so the child elements come from its own
                // adapter; the version and metadata flag are passed down unchanged.
                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Type", Value.Type);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Alignments", Value.Alignments);
                // These element names must match the case labels in ReadXml for the data to read
                // back.
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "FontsSize", Value.FontsSize);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Offsets", Value.Offsets);
            }
        }

        #endregion
    }
}
