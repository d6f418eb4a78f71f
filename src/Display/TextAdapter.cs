/*
 * Converts a Text entity, a single TextValue string, to and from XML. ReadXml takes the TextValue
 * child of the current element into a new entity and stores it in Value. WriteXml writes that one
 * child back when Value is set.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
    using Helpers;

    internal class TextAdapter : SerializerAdapterBase<Text>
    {
        public TextAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var text = new Text();

            // A self-closing element skips the scan and leaves TextValue as the new entity set it.
            if (!reader.IsEmptyElement)
            {
                var currentName = reader.Name;
                // Ends on the wrapper's closing tag and leaves the reader there.
                while ((reader.Name != currentName) || (reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "TextValue":
                                // Other child elements fall to the default branch and are stepped
                                // into, not read.
                                text.TextValue = ReadWriteXmlHelper.ReadString(reader);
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

            this.Value = text;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value != null)
            {
                ReadWriteXmlHelper.WriteString(writer, "TextValue", this.Value.TextValue);
            }
        }
    }
}
