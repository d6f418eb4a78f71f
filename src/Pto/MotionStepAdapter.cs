/*
 * Reads and writes one MotionStep of a motion task table as flat child elements, with no
 * base-class part. Step is an integer and Type and Next are enums, while Pto and the kinematic
 * fields such as Pos, Vel, Acc and JerkRatio are kept as raw strings, so no numeric parsing or
 * range check happens here. Unknown elements are stepped into rather than delegated, and WriteXml
 * emits every field except an empty Pto.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using System.Xml;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Pto
{
    [ExcludeFromCodeCoverage]
    internal class MotionStepAdapter : SerializerAdapterBase<MotionStep>
    {
        #region constructor

        public MotionStepAdapter(ITypeSerializerProvider provider, IManagementLevelService projectModelProvider, Version version, bool isMetadata)
            : base(provider, projectModelProvider, version, isMetadata)
        {

        }

        #endregion constructor

        #region protected Methods

        public override void ReadXml(XmlReader reader)
        {
            var value = new MotionStep();

            // An empty element yields a MotionStep with constructor values, and the Read in the
            // else branch steps past it.
            if (!reader.IsEmptyElement)
            {
                string rootNodeName = reader.Name;
                while (!reader.EOF && (reader.Name != rootNodeName || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Step":
                                value.Step = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            case "Pto":
                                // Pto is read as plain text. WriteXml omits it when null or empty,
                                // so a step saved that way keeps its constructor value after
                                // reading.
                                value.Pto = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Type":
                                // Trajectory is the fallback handed to the enum reader for Type.
                                value.Type = ReadWriteXmlHelper.ReadEnum(reader, MotionStepTypeEnum.Trajectory);
                                break;
                            case "Next":
                                // Stop is the fallback handed to the enum reader for Next.
                                value.Next = ReadWriteXmlHelper.ReadEnum(reader, MotionStepNextEnum.Stop);
                                break;
                            case "Delay":
                                // Delay through Symbol are stored exactly as the text found in the
                                // file; for example, a Vel of "1000" stays the string "1000".
                                value.Delay = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Event":
                                value.Event = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Pos":
                                value.Pos = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Distance":
                                value.Distance = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Vel":
                                value.Vel = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Acc":
                                value.Acc = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Dec":
                                value.Dec = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "JerkRatio":
                                value.JerkRatio = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Symbol":
                                value.Symbol = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            // Unrecognized elements are entered, not skipped whole, so their
                            // children are examined by this switch, and a nested element named
                            // like a field would overwrite it.
                            default:
                                // read the next xml node
                                reader.Read();
                                break;
                        }
                    }
                    else
                    {
                        // read the next xml node
                        reader.Read();
                    }
                }

            }
            else
            {
                // The cursor is on tha last tag of my class (ex: <Value></Value>) we need to go ahead to allow the mother class to finish to read
                reader.Read(); // This read is very important (WHY ???? )
            }

            // The parsed step replaces Value only once the end tag is reached.
            Value = value;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Step is always written, even when it is zero.
                ReadWriteXmlHelper.WriteInteger(writer, "Step", Value.Step);
                // String.IsNullOrEmpty gates only Pto. Delay through Symbol are written
                // unconditionally, and what WriteString emits for null is up to that helper.
                if(!String.IsNullOrEmpty(Value.Pto))
                    ReadWriteXmlHelper.WriteString(writer, "Pto", Value.Pto);
                // Enums go through WriteEnum, which pairs with ReadEnum and its fallbacks in
                // ReadXml.
                ReadWriteXmlHelper.WriteEnum(writer, "Type", Value.Type);
                ReadWriteXmlHelper.WriteEnum(writer, "Next", Value.Next);
                ReadWriteXmlHelper.WriteString(writer, "Delay", Value.Delay);
                ReadWriteXmlHelper.WriteString(writer, "Event", Value.Event);
                ReadWriteXmlHelper.WriteString(writer, "Pos", Value.Pos);
                ReadWriteXmlHelper.WriteString(writer, "Distance", Value.Distance);
                ReadWriteXmlHelper.WriteString(writer, "Vel", Value.Vel);
                ReadWriteXmlHelper.WriteString(writer, "Acc", Value.Acc);
                ReadWriteXmlHelper.WriteString(writer, "Dec", Value.Dec);
                ReadWriteXmlHelper.WriteString(writer, "JerkRatio", Value.JerkRatio);
                ReadWriteXmlHelper.WriteString(writer, "Symbol", Value.Symbol);
            }
        }

        #endregion protected Methods
    }
}
