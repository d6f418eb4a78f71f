/*
 * Serializes a SendRecvSMS function block. It holds six scalar parameters (Link, Timeout,
 * TableIndex, ValueA, ValueB, MaskPhone) and three collections of SendRecvSmsString items:
 * messages, phone numbers and commands. Unlike the other communication blocks, leftover elements
 * go to the general function-block reader and writer rather than the communication-specific ones.
 * ReadXml fills a fresh object and assigns it to Value after the loop, and WriteXml writes the
 * base tags, then the scalars, then the collections.
 */
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using System;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Com;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Com
{
    internal class SendRecvSMSAdapter : SerializerAdapterBase<SendRecvSMS>
    {
        public SendRecvSMSAdapter(ITypeSerializerProvider provider,
          IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        public override void ReadXml(XmlReader reader)
        {
            // warning this value can be already instanciate
            var obj = new SendRecvSMS();

            // An empty element yields a SendRecvSMS with its constructor values and whatever its
            // collections hold after construction.
            if (!reader.IsEmptyElement)
            {
                var rootNode = reader.Name;

                // Stops on the root's closing tag without reading past it. Non-element nodes are
                // stepped over one at a time.
                while (!reader.EOF && !(reader.Name == rootNode && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        reader.Read();
                        continue;
                    }

                    switch (reader.Name)
                    {
                        case "Link":
                            // Link is the only parameter typed by an enum. The as cast sets it to
                            // null if the helper returns any other type.
                            obj.Link = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.Link) as FbParameterElementBase<FBComLinkParameterEnums>;                            continue;

                        case "Timeout":
                            obj.Timeout = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.Timeout) as FbParameterElementBase<int>;                            continue;

                        case "TableIndex":
                            obj.TableIndex = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.TableIndex) as FbParameterElementBase<int>;                            continue;

                        case "ValueA":
                            obj.ValueA = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.ValueA) as FbParameterElementBase<int>;                            continue;

                        case "ValueB":
                            obj.ValueB = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.ValueB) as FbParameterElementBase<int>;                            continue;

                        case "MaskPhone":
                            obj.MaskPhone = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.MaskPhone) as FbParameterElementBase<int>;                            continue;

                        case "Messages":
                            // Clearing first means the items read from the file replace whatever
                            // the constructor placed in the collection instead of being appended
                            // to it. A second Messages element would also replace the first one's
                            // items.
                            obj.Messages.Clear();
                            // Each child is read as a SendRecvSmsString. As with the scalar cases,
                            // continue without a Read requires the helper to move past the whole
                            // collection element.
                            ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.Messages, typeof(SendRecvSmsString));
                            continue;

                        case "PhoneNumbers":
                            obj.PhoneNumbers.Clear();
                            ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.PhoneNumbers, typeof(SendRecvSmsString));
                            continue;

                        case "Commands":
                            obj.Commands.Clear();
                            ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.Commands, typeof(SendRecvSmsString));
                            continue;

                        // Base function-block fields and the root start tag on the first pass
                        // arrive here. The reader must advance, because break is not followed by a
                        // Read.
                        default:
                        MotherClassAdapterServices.FunctionBlockBaseXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, obj);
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
            // A null Value writes nothing, so the base tags are skipped too.
            if (Value == null)
                return;

            //function blocks base tag
            MotherClassAdapterServices.FunctionBlockBaseXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);

            ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Link", Value.Link);
            ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Timeout", Value.Timeout);
            ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "TableIndex", Value.TableIndex);
            ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "ValueA", Value.ValueA);
            ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "ValueB", Value.ValueB);
            ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "MaskPhone", Value.MaskPhone);
            // The collections are written as Messages, Commands, PhoneNumbers, which differs from
            // the case order in ReadXml. That is harmless, because reading matches elements by
            // name.
            ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Messages", Value.Messages);
            ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Commands", Value.Commands);
            ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "PhoneNumbers", Value.PhoneNumbers);
        }
    }
}
