/*
 * Converts a CpuBehaviorConfiguration to and from XML, one child element per setting. ReadXml
 * starts from a fresh object, matches child element names to settings, converts each through
 * ReadWriteXmlHelper and then stores the result in Value. WriteXml always emits four settings and
 * emits two more only when they differ from a fixed value. An element missing on read leaves the
 * new object's initial value in place.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class CpuBehaviorConfigurationAdapter : SerializerAdapterBase<CpuBehaviorConfiguration>
    {
        public CpuBehaviorConfigurationAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var cpuBehaviorConfig = new CpuBehaviorConfiguration();
            if (!reader.IsEmptyElement)
            {
                string initialName = reader.Name;

                // The loop ends on the end tag with the starting element's name, or at EOF, and
                // leaves the reader on that end tag for the caller. Every branch must advance the
                // reader for the loop to end.
                while (!(reader.Name == initialName && reader.NodeType == XmlNodeType.EndElement) && !reader.EOF)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "StartingMode":
                                // The current StartingMode is passed in along with the reader;
                                // StringEndChar below follows the same pattern.
                                cpuBehaviorConfig.StartingMode = ReadWriteXmlHelper.ReadStructObject(reader, cpuBehaviorConfig.StartingMode);
                                break;
                            case "RunStopAddress":
                                cpuBehaviorConfig.RunStopAddress = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "AutoSaveRamOnEeprom":
                                cpuBehaviorConfig.AutoSaveRamOnEeprom = ReadWriteXmlHelper.ReadBoolean(reader);
                                break;
                            case "WatchdogPeriod":
                                cpuBehaviorConfig.WatchdogPeriod = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            case "MaintainOnFallback":
                                cpuBehaviorConfig.MaintainOnFallback = ReadWriteXmlHelper.ReadBoolean(reader);
                                break;
                            case "StringEndChar":
                                cpuBehaviorConfig.StringEndChar = ReadWriteXmlHelper.ReadStructObject(reader, cpuBehaviorConfig.StringEndChar);
                                break;
                            default:
                                // Unknown elements are stepped over one node at a time, so their
                                // child elements are also checked against this switch.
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
                // A self-closing element holds no settings, so one Read moves past it and the new
                // object's values stand.
                reader.Read();
            }
            Value = cpuBehaviorConfig;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteString(writer, "StartingMode", Value.StartingMode.ToString());
                ReadWriteXmlHelper.WriteString(writer, "RunStopAddress", Value.RunStopAddress);
                ReadWriteXmlHelper.WriteBoolean(writer, "AutoSaveRamOnEeprom", Value.AutoSaveRamOnEeprom);
                // XmlConvert gives culture-invariant text for the integer, so 500 is written as
                // "500" whatever the current culture.
                ReadWriteXmlHelper.WriteString(writer, "WatchdogPeriod", XmlConvert.ToString(Value.WatchdogPeriod));
    
                // MaintainOnFallback is written only when true. A false value is left out, and
                // reading then keeps whatever a new CpuBehaviorConfiguration starts with.
                if (Value.MaintainOnFallback)
                ReadWriteXmlHelper.WriteBoolean(writer, "MaintainOnFallback", Value.MaintainOnFallback);

                // StringEndChar is left out when it equals StringEndChars.Null; any other member
                // is written by its enum name.
                if (Value.StringEndChar != JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.PlcBehavior.StringEndChars.Null)
                ReadWriteXmlHelper.WriteString(writer, "StringEndChar", Value.StringEndChar.ToString());
            }
        }
    }
}
