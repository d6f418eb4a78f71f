/*
 * Serializes a WordValue as one integer child. The element is named Id while the property it fills
 * is Value, and ReadXml and WriteXml use that same pairing, so a round trip keeps the number.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Xml serialization/deserialization adapter for WordValue
    /// </summary>
    internal class WordValueAdapter : SerializerAdapterBase<WordValue>
    {
        public WordValueAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        public override void ReadXml(XmlReader reader)
        {
            WordValue tmpObj = new WordValue();
            if (!reader.IsEmptyElement)
            {
                String name = reader.Name;
                while (reader.Name != name || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Id":
                            // The Id element's integer goes into the Value property; default(int),
                            // zero, is the fallback given to ReadInteger.
                            tmpObj.Value = ReadWriteXmlHelper.ReadInteger(reader, default(int));
                            break;
                            default:
                            // Any other element is entered one node at a time, so the loop keeps
                            // scanning until the wrapper's end tag.
                            reader.Read();
                            continue;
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
                // An empty wrapper is stepped over and Value keeps the constructor's number.
                reader.Read();
            }
            Value = tmpObj;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // The entity's Value is written under the element name Id, matching the case
                // ReadXml handles.
                ReadWriteXmlHelper.WriteInteger(writer, @"Id", Value.Value);
            }
        }
    }
}
