/*
 * Reads and writes a message function block, whose only own element is OutputPort. Every other
 * child element is read by the shared PLC object reader. Writing starts with the shared PLC object
 * writer, here called with its last argument true, and then adds OutputPort.
 */
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class MessageFunctionBlockAdapter : SerializerAdapterBase<MessageBlock>
    {
        #region Constructor

        public MessageFunctionBlockAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata)
        {
            
        }

        #endregion
        #region SerializerAdapterBase overriden members
        public override void ReadXml(XmlReader reader)
        {
            // A new block is created first, so a self-closing element still produces a block with
            // constructor values.
            MessageBlock msgFunctionBlock = new MessageBlock();
            if (reader.IsEmptyElement == false)
            {
                string elementName = reader.Name;
                // The loop stops at the block's own closing tag or at end of input, and leaves the
                // reader on that closing tag.
                while (!reader.EOF && !(reader.Name == elementName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            #region MessageFunctionBlockXml Properties

                            case "OutputPort":
                                // The current OutputPort is passed as the existing value,
                                // alongside null, and the returned struct replaces it.
                                msgFunctionBlock.OutputPort = ReadWriteXmlHelper.ReadStructObject(reader, msgFunctionBlock.OutputPort , null);
                                break;

                            #endregion
                            default:
                                // Shared PLC object elements, and any name not matched above, go
                                // to the common reader, which must move the reader forward.
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, msgFunctionBlock);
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
                reader.Read();
            }
            Value = msgFunctionBlock;
        }

        public override void WriteXml(XmlWriter writer)
        {
            MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value, true);
            // This null check covers only the block-specific part. The shared writer above
            // receives Value as it is.
            if (Value != null)
            {
                #region Anything else to write in Base %MW, form, etc...
                // OutputPort is stored as its ToString text and is written every time, with no
                // default skipped. The OutputPort case in ReadXml matches the same element name.
                ReadWriteXmlHelper.WriteString(writer, "OutputPort", Value.OutputPort.ToString());
                #endregion
            }
        }
        #endregion

    }
}
