/*
 * Reads a SerialLineModbusEntity from XML: the transmission mode and addressing structs and the
 * integer slave id come from the child elements, in any order, and the new entity is stored in
 * Value.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;

    internal class SerialLineModbusEntityAdapter : SerializerAdapterBase<SerialLineModbusEntity>
    {
        public SerialLineModbusEntityAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            SerialLineModbusEntity serialLineModbusEntity = new SerialLineModbusEntity();
            if (!reader.IsEmptyElement)
            {
                // The walk stops at the end tag carrying the opening element's name and leaves
                // that tag under the reader.
                string baseElementName = reader.Name;
                while (!reader.EOF)
                {
                    if (reader.Name == baseElementName && reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "TransmissionMode":
                                // The struct fields are passed their current value and replaced by
                                // the returned struct; the assignment is needed because a struct
                                // property yields a copy, and changing that copy would not reach
                                // the entity.
                                serialLineModbusEntity.TransmissionMode = ReadWriteXmlHelper.ReadStructObject<TransmissionMode>(reader, serialLineModbusEntity.TransmissionMode);
                                break;
                            case "Addressing":
                                serialLineModbusEntity.Addressing = ReadWriteXmlHelper.ReadStructObject<Addressing>(reader, serialLineModbusEntity.Addressing);
                                break;
                            case "SlaveId":
                                // SlaveId is read as a signed integer, with 0 given as the default
                                // argument.
                                serialLineModbusEntity.SlaveId = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            default:
                                reader.Read();
                                break;
                        }
                        continue;
                    }
                    reader.Read();
                }
            }
            else
            {
                // A self-closing element is stepped over with one Read.
                reader.Read();
            }
            this.Value = serialLineModbusEntity;
        }

        public override void WriteXml(XmlWriter writer)
        {
        }
    }
}
