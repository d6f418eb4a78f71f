/*
 * Maps an IoValue to XML with four children: Module and Channel as integers, HexFlag as a Boolean
 * and TypeIO as an IOType enum. ReadXml walks the wrapper's children, assigns each recognised one
 * and stores the result in the base Value. WriteXml emits the four in a fixed order, though the
 * reader accepts them in any order.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Xml serialization/deserialization adapter for IoValue
    /// </summary>
    internal class IoValueAdapter : SerializerAdapterBase<IoValue>
    {
        public IoValueAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        public override void ReadXml(XmlReader reader)
        {
            // A property whose element is missing keeps the value the IoValue constructor sets,
            // not the fallbacks passed below, because those fallbacks are only handed to helper
            // calls that run when the element is present.
            IoValue tmpObj = new IoValue();
            if (!reader.IsEmptyElement)
            {
                String name = reader.Name;
                while (reader.Name != name || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Module":
                            // default(int), zero, is the fallback handed to the helper for Module,
                            // and likewise for Channel.
                            tmpObj.Module = ReadWriteXmlHelper.ReadInteger(reader, default(int));
                            break;
                            case "Channel":
                            tmpObj.Channel = ReadWriteXmlHelper.ReadInteger(reader, default(int));
                            break;
                            case "HexFlag":
                            tmpObj.HexFlag = ReadWriteXmlHelper.ReadBoolean(reader, default(bool));
                            break;
                            case "TypeIO":
                            // IOType.Input is the fallback given to ReadEnum for this element.
                            tmpObj.TypeIO = ReadWriteXmlHelper.ReadEnum<IOType>(reader, IOType.Input);
                            break;
                            default:
                            // An element that matches no case is entered one node at a time, so
                            // the loop keeps scanning inside it until it returns to the wrapper's
                            // end tag.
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
            Value = tmpObj;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteInteger(writer, @"Module", Value.Module);
                ReadWriteXmlHelper.WriteInteger(writer, @"Channel", Value.Channel);
                ReadWriteXmlHelper.WriteBoolean(writer, @"HexFlag", Value.HexFlag);
                // WriteEnum receives the IOType value under the name TypeIO, the same name ReadXml
                // switches on, so the two stay in step.
                ReadWriteXmlHelper.WriteEnum(writer, @"TypeIO", Value.TypeIO);
            }
        }
    }
}
