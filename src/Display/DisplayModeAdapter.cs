/*
 * Converts a DisplayMode entity to and from XML. ReadXml creates an entity, reads two integer
 * offsets and two enum settings from child elements matched by name in any order, and stores the
 * entity in Value. WriteXml writes the same four children from Value in a fixed order. Absent
 * children leave the entity's own initial values in place, and unknown children are passed over.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
    using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum;
    using Helpers;

    internal class DisplayModeAdapter : SerializerAdapterBase<DisplayMode>
    {
        public DisplayModeAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            DisplayMode displayMode = new DisplayMode();

            // For a self-closing element, the single Read moves past it and Value still receives a
            // new entity.
            if (!reader.IsEmptyElement)
            {
                var currentName = reader.Name;
                // The loop ends only on the closing tag with the wrapper's name, and that tag is
                // left as the current node.
                while ((reader.Name != currentName) || (reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "VerticalOffset":
                                // Each read helper is expected to move the reader forward. A call
                                // that did not would make this loop repeat on the same element.
                                displayMode.VerticalOffset = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "HorizontalOffset":
                                displayMode.HorizontalOffset = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "Mode":
                                // Text and None, passed as second arguments, also decide which
                                // enum type ReadEnum produces.
                                displayMode.Mode = ReadWriteXmlHelper.ReadEnum(reader, DisplayModeType.Text);
                                break;

                            case "SelectedMode":
                                displayMode.SelectedMode = ReadWriteXmlHelper.ReadEnum(reader, SelectedModeType.None);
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

            this.Value = displayMode;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // When Value is null, nothing is written at all, not even empty child elements.
            if (this.Value != null)
            {
                ReadWriteXmlHelper.WriteInteger(writer, "VerticalOffset", this.Value.VerticalOffset);
                ReadWriteXmlHelper.WriteInteger(writer, "HorizontalOffset", this.Value.HorizontalOffset);
                ReadWriteXmlHelper.WriteEnum(writer, "Mode", this.Value.Mode);
                ReadWriteXmlHelper.WriteEnum(writer, "SelectedMode", this.Value.SelectedMode);
            }
        }
    }
}
