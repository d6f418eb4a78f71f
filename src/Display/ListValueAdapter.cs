/*
 * Converts a ListValue entity, two integer offsets and an alignment, to and from XML. ReadXml
 * walks the children of the current element, fills the matching properties on a new entity and
 * stores it in Value. WriteXml emits the same three children when Value is set. Reading matches
 * children by name, so their order in the input does not matter.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
    using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum;
    using Helpers;

    internal class ListValueAdapter : SerializerAdapterBase<ListValue>
    {
        public ListValueAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var listValue = new ListValue();

            // Self-closing input skips the loop. Read moves past the tag, and Value gets an
            // unfilled entity.
            if (!reader.IsEmptyElement)
            {
                var currentName = reader.Name;
                // The loop exits only when the name matches the wrapper and the node is an end
                // tag, so closing tags of inner elements keep it going.
                while ((reader.Name != currentName) || (reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "VerticalOffset":
                                listValue.VerticalOffset = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "HorizontalOffset":
                                listValue.HorizontalOffset = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "Alignment":
                                // AlignmentType.Left supplies both the helper's default and the
                                // enum type it reads.
                                listValue.Alignment = ReadWriteXmlHelper.ReadEnum(reader, AlignmentType.Left);
                                break;

                            default:
                                reader.Read();
                                // Unrecognised elements are entered rather than skipped, so their
                                // inner nodes also pass through this loop.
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

            this.Value = listValue;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value != null)
            {
                ReadWriteXmlHelper.WriteInteger(writer, "VerticalOffset", this.Value.VerticalOffset);
                ReadWriteXmlHelper.WriteInteger(writer, "HorizontalOffset", this.Value.HorizontalOffset);
                ReadWriteXmlHelper.WriteEnum(writer, "Alignment", this.Value.Alignment);
            }
        }
    }
}
