/*
 * Converts a KP_Alarm, made of a Bit and a Message that are both IDataObject values, to and from
 * XML. Each value is delegated to ReadWriteXmlHelper with this adapter's serializer provider,
 * version and metadata flag, so the data object format is handled outside this class. The adapter
 * only maps element names to the two properties and stores the result in Value.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    internal class KP_AlarmAdapter : SerializerAdapterBase<KP_Alarm>
    {
        public KP_AlarmAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            KP_Alarm kp_Alarm = new KP_Alarm();

            if (!reader.IsEmptyElement)
            {
                var startElementName = reader.Name;
                // Reads until the closing tag of the starting element and leaves the reader on it.
                while (reader.Name != startElementName || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Bit":
                                // Both properties are read as the IDataObject interface type and
                                // cast back with as, so a result that does not implement
                                // IDataObject leaves the property null.
                                kp_Alarm.Bit = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, kp_Alarm.Bit, typeof(IDataObject)) as IDataObject;
                                break;
                            case "Message":
                                kp_Alarm.Message = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, kp_Alarm.Message, typeof (IDataObject)) as IDataObject;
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
                // A self-closing alarm element yields a KP_Alarm with constructor defaults.
                reader.Read();
            }

            Value = kp_Alarm;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // WriteIDataObject is used here instead of WriteObject, with the same element
                // names the read switch expects, Bit then Message.
                ReadWriteXmlHelper.WriteIDataObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Bit", Value.Bit);
                ReadWriteXmlHelper.WriteIDataObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Message", Value.Message);
            }
        }
    }
}
