/*
 * Converts one SendRecvSmsString entry, made of an index, text content and a type, to and from
 * three child elements. It is the item type that SendRecvSMSAdapter asks for when reading its
 * Messages, PhoneNumbers and Commands collections. ReadXml matches children by name, and WriteXml
 * always writes all three.
 */
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using System;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Com;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Com
{
    internal class SendRecvSmsStringAdapter : SerializerAdapterBase<SendRecvSmsString>
    {
        public SendRecvSmsStringAdapter(ITypeSerializerProvider provider,
          IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        public override void ReadXml(XmlReader reader)
        {
            // warning this value can be already instanciate
            var obj = new SendRecvSmsString();

            // An empty item element gives an entry with constructor values.
            if (!reader.IsEmptyElement)
            {
                var rootNode = reader.Name;

                while (!reader.EOF && !(reader.Name == rootNode && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        reader.Read();
                        continue;
                    }

                    // Each matched case continues without a Read, so the helper has to move past
                    // its element.
                    switch (reader.Name)
                    {
                        case "Index":
                            obj.Index = ReadWriteXmlHelper.ReadInteger(reader, 0);
                            continue;

                        case "Content":
                            obj.Content = ReadWriteXmlHelper.ReadString(reader);
                            continue;

                        case "Type":
                            // MessageToBeSent is passed to ReadEnum as its second argument,
                            // alongside the reader.
                            obj.Type = ReadWriteXmlHelper.ReadEnum<SmsStringType>(reader, SmsStringType.MessageToBeSent);
                            continue;

                        default:
                            // Unknown elements advance one node, so their children are still
                            // examined.
                            reader.Read();
                            break;
                    }
                }
            }
            else
            {
                //EmptyElement
                reader.Read();
            }
            Value = obj;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value == null)
                return;

            // A null Content is passed straight to WriteString, and whatever that helper writes
            // for it is what ReadString meets on reload.
            ReadWriteXmlHelper.WriteInteger(writer, "Index", Value.Index);
            ReadWriteXmlHelper.WriteString(writer, "Content", Value.Content);
            ReadWriteXmlHelper.WriteEnum(writer, "Type", Value.Type);
        }
    }
}
