/*
 * Serializes a MemoryValue described by an integer Address, a HexFlag, a MemoryType named
 * TypeMemory, an IsBit flag and an unsigned 16-bit BitIndex. ReadXml first forces IsBit to false
 * and BitIndex to zero. It then overwrites any field found among the wrapper's children and stores
 * the result in the base Value. WriteXml emits all five fields, with BitIndex ahead of IsBit,
 * which the name-based reader accepts in either order.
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
    /// Xml serialization/deserialization adapter for MemoryValue
    /// </summary>
    internal class MemoryValueAdapter : SerializerAdapterBase<MemoryValue>
    {
        public MemoryValueAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        public override void ReadXml(XmlReader reader)
        {
            MemoryValue tmpObj = new MemoryValue();
            // BitIndex 0 and IsBit false are set before reading. A wrapper holding only Address
            // and TypeMemory therefore still yields IsBit false and BitIndex 0, whatever the
            // constructor would set.
            tmpObj.BitIndex = (UInt16)(0);
            tmpObj.IsBit = false;
            if (!reader.IsEmptyElement)
            {
                String name = reader.Name;
                while (reader.Name != name || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Address":
                            tmpObj.Address = ReadWriteXmlHelper.ReadInteger(reader, default(int));
                            break;
                            case "HexFlag":
                            tmpObj.HexFlag = ReadWriteXmlHelper.ReadBoolean(reader, default(bool));
                            break;
                            case "TypeMemory":
                            // MemoryType.Word is the fallback handed to ReadEnum for this element.
                            tmpObj.TypeMemory = ReadWriteXmlHelper.ReadEnum<MemoryType>(reader, MemoryType.Word);
                            break;
                            case "IsBit":
                            tmpObj.IsBit = ReadWriteXmlHelper.ReadBoolean(reader, default(bool));
                            break;
                            case "BitIndex":
                            // The value is read as UInt16, so a stored BitIndex lies between 0 and
                            // 65535; default(UInt16), zero, is the fallback.
                            tmpObj.BitIndex = ReadWriteXmlHelper.ReadUnsignedShort(reader, default(UInt16));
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
                // For an empty wrapper the preset IsBit false and BitIndex 0 remain, and the other
                // fields keep their constructor values.
                reader.Read();
            }
            Value = tmpObj;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteInteger(writer, @"Address", Value.Address);
                ReadWriteXmlHelper.WriteBoolean(writer, @"HexFlag", Value.HexFlag);
                ReadWriteXmlHelper.WriteEnum(writer, @"TypeMemory", Value.TypeMemory);
                // All five fields are written whenever Value is set, including BitIndex when IsBit
                // is false.
                ReadWriteXmlHelper.WriteUnsignedShort(writer, @"BitIndex", Value.BitIndex);
                ReadWriteXmlHelper.WriteBoolean(writer, @"IsBit", Value.IsBit);
            }
        }
    }
}
