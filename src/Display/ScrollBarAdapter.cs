/*
 * Converts a ScrollBar entity to and from XML. The entity holds four integers for position and
 * size, an AttachedZoneId integer and an Orientation enum. ReadXml builds a new entity, assigns
 * each property from the child element of the same name in any order, and stores it in Value.
 * WriteXml writes the six children from Value in a fixed order. A child missing from the input
 * leaves that property as the new entity set it.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
    using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum;
    using Helpers;

    internal class ScrollBarAdapter : SerializerAdapterBase<ScrollBar>
    {
        public ScrollBarAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            ScrollBar scrollBar = new ScrollBar();
            // A self-closing element has nothing to read, so the else branch steps past it.
            if (!reader.IsEmptyElement)
            {
                var currentName = reader.Name;
                // Runs until the closing tag named like the wrapper, which is left unconsumed.
                // Each branch has to advance the reader for the loop to end.
                while ((reader.Name != currentName) || (reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "VerticalPosition":
                                scrollBar.VerticalPosition = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "HorizontalPosition":
                                scrollBar.HorizontalPosition = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "Height":
                                scrollBar.Height = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "Width":
                                scrollBar.Width = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "AttachedZoneId":
                                // AttachedZoneId is kept as a plain integer; nothing here checks
                                // what it refers to.
                                scrollBar.AttachedZoneId = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "Orientation":
                                // Orientation.Vertical is given to the helper as its default and
                                // also fixes the enum type.
                                scrollBar.Orientation = ReadWriteXmlHelper.ReadEnum(reader, Orientation.Vertical);
                                break;

                            default:
                                reader.Read();
                                break;
                        }
                    }
                    else
                    {
                        // Non-element nodes, such as text, whitespace and inner end tags, are
                        // passed one at a time.
                        reader.Read();
                    }
                }
            }
            else
            {
                reader.Read();
            }

            Value = scrollBar;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // A null Value produces no output at all.
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteInteger(writer, "VerticalPosition", this.Value.VerticalPosition);
                ReadWriteXmlHelper.WriteInteger(writer, "HorizontalPosition", this.Value.HorizontalPosition);
                ReadWriteXmlHelper.WriteInteger(writer, "Height", this.Value.Height);
                ReadWriteXmlHelper.WriteInteger(writer, "Width", this.Value.Width);
                ReadWriteXmlHelper.WriteInteger(writer, "AttachedZoneId", this.Value.AttachedZoneId);
                ReadWriteXmlHelper.WriteEnum(writer, "Orientation", this.Value.Orientation);
            }
        }
    }
}
