/*
 * Converts a Widget entity to and from XML: two integer positions and a WidgetType enum. ReadXml
 * creates an entity, fills whichever of the three children appear, in any order, and stores it in
 * Value. WriteXml writes all three from Value. The names used in the read switch and in the write
 * calls must stay identical for a value to survive a save and reload.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
    using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum;
    using Helpers;

    internal class WidgetAdapter : SerializerAdapterBase<Widget>
    {
        public WidgetAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var widget = new Widget();

            // For a self-closing element, the loop is skipped and Read moves past the tag.
            if (!reader.IsEmptyElement)
            {
                var currentName = reader.Name;
                // The wrapper's closing tag ends the loop and remains the current node.
                while ((reader.Name != currentName) || (reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "VerticalPosition":
                                widget.VerticalPosition = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "HorizontalPosition":
                                widget.HorizontalPosition = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "WidgetType":
                                // WidgetType.Icon is the default handed to the helper, and it also
                                // sets the enum type the helper returns.
                                widget.WidgetType = ReadWriteXmlHelper.ReadEnum(reader, WidgetType.Icon);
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

            this.Value = widget;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // Nothing is written when Value is null.
            if (this.Value != null)
            {
                ReadWriteXmlHelper.WriteInteger(writer, "VerticalPosition", this.Value.VerticalPosition);
                ReadWriteXmlHelper.WriteInteger(writer, "HorizontalPosition", this.Value.HorizontalPosition);
                ReadWriteXmlHelper.WriteEnum(writer, "WidgetType", this.Value.WidgetType);
            }
        }
    }
}
