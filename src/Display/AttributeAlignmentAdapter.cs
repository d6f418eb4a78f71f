/*
 * Converts an AttributeAlignment entity to and from XML. ReadXml walks the children of the current
 * element, builds a new entity, fills Alignment from a child of that name and stores the result in
 * Value. WriteXml emits the same Alignment child from Value. Reading and writing share the element
 * name, so changing one string alone breaks the round trip.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
    using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum;
    using Helpers;

    internal class AttributeAlignmentAdapter : SerializerAdapterBase<AttributeAlignment>
    {
        public AttributeAlignmentAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var attributeAlignment = new AttributeAlignment();

            // A self-closing element has no children, so Read steps past it and Value becomes an
            // entity with only its constructor's settings.
            if (!reader.IsEmptyElement)
            {
                var currentName = reader.Name;
                // Stops at the end tag that matches the wrapper's name and leaves the reader on
                // it. Every branch must move the reader, or the loop never ends.
                while ((reader.Name != currentName) || (reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Alignment":
                                // The Left argument is the helper's default, and it also fixes the
                                // enum type the helper reads.
                                attributeAlignment.Alignment = ReadWriteXmlHelper.ReadEnum(reader, AlignmentType.Left);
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

            this.Value = attributeAlignment;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value != null)
            {
                ReadWriteXmlHelper.WriteEnum(writer, "Alignment", this.Value.Alignment);
            }
        }
    }
}
