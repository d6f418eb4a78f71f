/*
 * Reads and writes a BitValue as XML holding one Boolean child named Value. It uses the same
 * name-matching loop as the other display adapters and stores the result through the base Value
 * property.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Xml serialization/deserialization adapter for BitValue
    /// </summary>
    internal class BitValueAdapter : SerializerAdapterBase<BitValue>
    {
        public BitValueAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        public override void ReadXml(XmlReader reader)
        {
            // Starting from a new object means a missing Value element leaves the bit at its
            // constructor value.
            BitValue tmpObj = new BitValue();
            if (!reader.IsEmptyElement)
            {
                String name = reader.Name;
                while (reader.Name != name || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Value":
                            // default(bool), that is false, is passed to the helper as its
                            // fallback value.
                            tmpObj.Value = ReadWriteXmlHelper.ReadBoolean(reader, default(bool));
                            break;
                            default:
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
                reader.Read();
            }
            // The base adapter's Value receives the whole BitValue, while WriteXml reads
            // Value.Value, the entity's own Boolean; the two names refer to different things.
            Value = tmpObj;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Written only when an object is present, so a null Value produces no child
                // element.
                ReadWriteXmlHelper.WriteBoolean(writer, @"Value", Value.Value);
            }
        }
    }
}
