/*
 * Serializes a SendRecvMsgBasic function block. Its five int parameters cover the send count and
 * send buffer, and the receive buffer size, receive buffer and received count. ReadXml creates a
 * fresh object, reads these five by element name and passes every other element to the shared
 * communication function-block reader for the inherited fields. Value is set only after the loop.
 * WriteXml mirrors this: the base tags first, then the five parameters in a fixed order.
 */
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using System;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Com;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Com
{
    internal class SendRecvMsgBasicAdapter : SerializerAdapterBase<SendRecvMsgBasic>
    {
        public SendRecvMsgBasicAdapter(ITypeSerializerProvider provider,
          IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        public override void ReadXml(XmlReader reader)
        {
            // warning this value can be already instanciate
            var obj = new SendRecvMsgBasic();

            // With an empty element no children are read, and Value becomes a SendRecvMsgBasic
            // that keeps its constructor values.
            if (!reader.IsEmptyElement)
            {
                var rootNode = reader.Name;

                // Runs until the root's own closing tag, which stays unconsumed. Text, whitespace
                // and other non-element nodes are skipped one Read at a time.
                while (!reader.EOF && !(reader.Name == rootNode && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        reader.Read();
                        continue;
                    }

                    // Each matched case uses continue without its own Read, so the helper has to
                    // leave the reader past the parameter element, or the loop would match it
                    // again.
                    switch (reader.Name)
                    {
                        case "QuantityToSend":
                            // Passing the current property lets the helper work from the value the
                            // constructor set. The as cast turns any result that is not an int
                            // parameter element into null.
                            obj.QuantityToSend = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.QuantityToSend) as FbParameterElementBase<int>;                            continue;

                        case "BufferToSend":
                            obj.BufferToSend = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.BufferToSend) as FbParameterElementBase<int>;                            continue;

                        case "SizeRecvBuffer":
                            obj.SizeRecvBuffer = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.SizeRecvBuffer) as FbParameterElementBase<int>;                            continue;
                        
                        case "BufferToRecv":
                            obj.BufferToRecv = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.BufferToRecv) as FbParameterElementBase<int>;                            continue;

                        case "QuantityRecv":
                            obj.QuantityRecv = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.QuantityRecv) as FbParameterElementBase<int>;                            continue;

                        // Anything not named above, including the root start tag on the first
                        // pass, goes to the base reader. No Read follows the break, so that reader
                        // must advance the reader.
                        default:
                        MotherClassAdapterServices.ComFunctionBlockBaseXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, obj);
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
            // A null Value produces no output at all, not even the base tags.
            if (Value == null)
                return;

            //function blocks base tag
            MotherClassAdapterServices.ComFunctionBlockBaseXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);

            // The element names written here match the case labels in ReadXml, and a reader
            // depends on them. Renaming one side without the other would make those values fall to
            // the base reader on reload.
            ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "QuantityToSend", Value.QuantityToSend);
            ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "BufferToSend", Value.BufferToSend);
            ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "SizeRecvBuffer", Value.SizeRecvBuffer);
            ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "BufferToRecv", Value.BufferToRecv);
            ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "QuantityRecv", Value.QuantityRecv);
        }
    }
}
