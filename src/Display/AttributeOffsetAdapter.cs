/*
 * Maps an AttributeOffset to and from XML as two integer child elements, HorizontalOffset and
 * VerticalOffset. ReadXml takes them in any order and skips unknown nodes. WriteXml always writes
 * both, so a zero offset is still written.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Serializer adapter for AttributeOffset class.
    /// </summary>
    internal class AttributeOffsetAdapter : SerializerAdapterBase<AttributeOffset>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the AttributeOffsetAdapter class.
        /// </summary>
        /// <param name="provider">Serializer provider.</param>
        /// <param name="managementLevelService">ManagementLevelService.</param>
        /// <param name="version">Version to be managed.</param>
        /// <param name="isMetadata">Flag to indicate if the serializer applies to metadata or not.</param>
        public AttributeOffsetAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region ReadXml

        /// <summary>
        /// Reading of AttributeOffset XML node.
        /// </summary>
        /// <param name="reader">Xml Reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            var value = new AttributeOffset();

            if (!reader.IsEmptyElement)
            {
                var nodeName = reader.Name;
                // The loop stops at the end tag named like the opening element; reaching it
                // depends on every branch advancing the reader.
                while (!(reader.Name == nodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "HorizontalOffset":
                                // An element that is missing altogether leaves the AttributeOffset
                                // constructor's value for that axis.
                                value.HorizontalOffset = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "VerticalOffset":
                                value.VerticalOffset = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            default:                                
                                // One node is skipped at a time, and children of an unknown
                                // element are then matched by the loop like direct children.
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
                // An empty element yields an AttributeOffset with its constructor values.
                reader.Read();
            }

            // Value is assigned after the loop, so a failed read leaves the previous Value.
            Value = value;

        }
        #endregion

        #region WriteXml

        /// <summary>
        /// Writing of AttributeOffset XML node.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Horizontal is written before vertical, but the reader does not depend on this
                // order.
                ReadWriteXmlHelper.WriteInteger(writer, "HorizontalOffset", Value.HorizontalOffset);
                ReadWriteXmlHelper.WriteInteger(writer, "VerticalOffset", Value.VerticalOffset);
            }
        }
        #endregion
    }
}
