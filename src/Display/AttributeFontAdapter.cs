using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Serializer adapter for AttributeFont class.
    /// </summary>
    internal class AttributeFontAdapter : SerializerAdapterBase<AttributeFont>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the AttributeFontAdapter class.
        /// </summary>
        /// <param name="provider">Serializer provider.</param>
        /// <param name="managementLevelService">ManagementLevelService.</param>
        /// <param name="version">Version to be managed.</param>
        /// <param name="isMetadata">Flag to indicate if the serializer applies to metadata or not.</param>
        public AttributeFontAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region ReadXml

        /// <summary>
        /// Reading of AttributeFont XML node.
        /// </summary>
        /// <param name="reader">Xml Reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            var value = new AttributeFont();

            if (!reader.IsEmptyElement)
            {
                var nodeName = reader.Name;
                // The loop ends only on the matching end tag; there is no EOF guard.
                while (!(reader.Name == nodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "FontSize":
                                // An absent or unparsable FontSize falls back to Small.
                                value.FontSize = ReadWriteXmlHelper.ReadEnum(reader, FontSize.Small);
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
        /// Writing of AttributeFont XML node.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Always written, even when it is Small, so only files without the element use the
                // fallback.
                ReadWriteXmlHelper.WriteEnum(writer, "FontSize", Value.FontSize);
            }
        }
        #endregion
    }
}
