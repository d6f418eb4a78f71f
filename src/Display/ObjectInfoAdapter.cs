/*
 * Maps an ObjectInfo to three integer child elements, VerticalOffset, HorizontalOffset and
 * ObjectWidgetLink, and back. ReadXml starts a new object each time, matches children by exact
 * name in any order and assigns Value at the end. WriteXml emits the three elements in a fixed
 * order and writes nothing when Value is null.
 */
using System;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using System.Xml;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    internal class ObjectInfoAdapter : SerializerAdapterBase<ObjectInfo>
    {
        public ObjectInfoAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var val = new ObjectInfo();
            if (!reader.IsEmptyElement)
            {
                string wrapperElement = reader.Name;
                // The loop ends on the end tag that has the wrapper's name and does not read past
                // it, so the caller is left on that end tag.
                while (!(reader.Name == wrapperElement && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "VerticalOffset":
                                val.VerticalOffset = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            case "HorizontalOffset":
                                val.HorizontalOffset = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            case "ObjectWidgetLink":
                                val.ObjectWidgetLink = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            default:
                                // Unknown elements are stepped over one node at a time, so their
                                // children still pass through this switch, and a nested element
                                // with a known name would be assigned.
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

            // An empty element yields an object with default values, not null.
            Value = val;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteInteger(writer, "VerticalOffset", Value.VerticalOffset);
                ReadWriteXmlHelper.WriteInteger(writer, "HorizontalOffset", Value.HorizontalOffset);
                ReadWriteXmlHelper.WriteInteger(writer, "ObjectWidgetLink", Value.ObjectWidgetLink);
            }
        }
    }
}
