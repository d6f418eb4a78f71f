/*
 * Serialises an InstructionLineEntity as two string children, InstructionLine and Comment. ReadXml
 * creates a new entity, reads the two strings by exact element name in any order, skips other
 * nodes and assigns Value once the wrapper's end tag or the end of input is reached. WriteXml
 * writes InstructionLine then Comment, or nothing for a null Value.
 */
using System;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using System.Xml;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class InstructionLineEntityAdapter : SerializerAdapterBase<InstructionLineEntity>
    {
        public InstructionLineEntityAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService,
            Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var val = new InstructionLineEntity();
            if (!reader.IsEmptyElement)
            {
                string wrapperElement = reader.Name;
                // The loop stops on the wrapper's end tag without consuming it, or at the end of
                // input.
                while (!reader.EOF && !(reader.Name == wrapperElement && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "InstructionLine":
                                val.InstructionLine = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Comment":
                                // A missing Comment element leaves the property at whatever value
                                // the new entity starts with.
                                val.Comment = ReadWriteXmlHelper.ReadString(reader);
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
                // A self-closing element is read past, which gives an entity with neither string
                // set from XML.
                reader.Read();
            }

            Value = val;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteString(writer, "InstructionLine", Value.InstructionLine);
                ReadWriteXmlHelper.WriteString(writer, "Comment", Value.Comment);
            }
        }
    }
}
