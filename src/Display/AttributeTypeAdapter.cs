using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Serializer adapter for AttributeType class.
    /// </summary>
    internal class AttributeTypeAdapter : SerializerAdapterBase<AttributeType>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the AttributeTypeAdapter class.
        /// </summary>
        /// <param name="provider">Serializer provider.</param>
        /// <param name="managementLevelService">ManagementLevelService.</param>
        /// <param name="version">Version to be managed.</param>
        /// <param name="isMetadata">Flag to indicate if the serializer applies to metadata or not.</param>
        public AttributeTypeAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region ReadXml

        /// <summary>
        /// Reading of AttributeType XML node.
        /// </summary>
        /// <param name="reader">Xml Reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            var value = new AttributeType();

            if (!reader.IsEmptyElement)
            {
                var nodeName = reader.Name;
                // The loop ends only on this node's end tag; there is no EOF guard.
                while (!(reader.Name == nodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "TypeAttribute":
                                // An absent or unreadable TypeAttribute falls back to
                                // BackgroundColor.
                                value.TypeAttribute = ReadWriteXmlHelper.ReadEnum(reader, AttributeTypeEnum.BackgroundColor);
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
                reader.Read();
            }
            Value = value;
        }
        #endregion

        #region WriteXml

        /// <summary>
        /// Writing of AttributeType XML node.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Always written, so the fallback only applies to files that lack the element.
                ReadWriteXmlHelper.WriteEnum(writer, "TypeAttribute", Value.TypeAttribute);
            }
        }
        #endregion
    }
}
