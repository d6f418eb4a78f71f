/*
 * Reads and writes an ObjectZone as two integer child elements, Width and Height. Reading builds a
 * new object, assigns each recognised child by exact name in any order and skips the others.
 * Writing emits Width then Height, and writes nothing for a null Value.
 */
using System;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using System.Xml;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    internal class ObjectZoneAdapter : SerializerAdapterBase<ObjectZone>
    {
        public ObjectZoneAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var val = new ObjectZone();
            if (!reader.IsEmptyElement)
            {
                string wrapperElement = reader.Name;
                // Every branch must move the reader forward, either through a helper or through
                // Read, or this loop would never reach the wrapper's end tag.
                while (!(reader.Name == wrapperElement && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Width":
                                val.Width = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            case "Height":
                                val.Height = ReadWriteXmlHelper.ReadInteger(reader);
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
                // A self-closing element is consumed here, which leaves Width and Height at their
                // defaults.
                reader.Read();
            }

            Value = val;
        }

        /// <summary>
        /// Only the children are written; the enclosing element is not opened or closed here.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteInteger(writer, "Width", Value.Width);
                ReadWriteXmlHelper.WriteInteger(writer, "Height", Value.Height);
            }
        }
    }
}
