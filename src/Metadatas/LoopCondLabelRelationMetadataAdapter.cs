/*
 * Reads and writes a LoopCondLabelRelationMetadata as XML. ReadXml walks the child elements of the
 * current node into a new instance and then stores it in Value. WriteXml emits the Label, Index
 * and Type elements from Value. Reading matches children by name, so element order in the input
 * does not matter.
 */
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;
using JaldeMex.Automation.SoMachineBasic.Entities.Program;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Metadatas
{
    internal class LoopCondLabelRelationMetadataAdapter : SerializerAdapterBase<LoopCondLabelRelationMetadata>
    {
        public LoopCondLabelRelationMetadataAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var metadata = new LoopCondLabelRelationMetadata();

            if (!reader.IsEmptyElement)
            {
                var nodeName = reader.Name;

                // Stops at the end of input or at the end tag named like the start element. That
                // closing tag is left unread for the caller, whereas the empty-element branch
                // below consumes its single node.
                while (!reader.EOF && !(reader.Name == nodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Label":
                                // 0 is the fallback handed to the helper. Each case depends on the
                                // helper moving the reader past the element, or the loop would
                                // keep seeing it.
                                metadata.Label = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "Index":
                                metadata.Index = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "Type":
                                metadata.Type = ReadWriteXmlHelper.ReadEnum(reader, ProgramElementTypes.Unknown);
                                break;

                            // Elements with no case here are stepped over one node at a time, so
                            // their children pass through this same loop.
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
                reader.Read();
            }

            Value = metadata;
        }

        public override void WriteXml(XmlWriter writer)
        {
            ReadWriteXmlHelper.WriteInteger(writer, "Label", Value.Label);
            ReadWriteXmlHelper.WriteInteger(writer, "Index", Value.Index);
            ReadWriteXmlHelper.WriteEnum(writer, "Type", Value.Type);
        }
    }
}
