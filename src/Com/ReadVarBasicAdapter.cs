/*
 * Serializes a ReadVarBasic function block. Its four parameters, ObjType, FirstObj, Quantity and
 * IndexData, are read and written as parameter objects. Every other element is handed to the
 * shared communication function-block reader, so the inherited base fields are handled in one
 * place. WriteXml writes the base tags first and then the four parameters. ReadXml matches
 * children by name, so their order in the file does not matter.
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
    internal class ReadVarBasicAdapter : SerializerAdapterBase<ReadVarBasic>
    {
        public ReadVarBasicAdapter(ITypeSerializerProvider provider,
          IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        public override void ReadXml(XmlReader reader)
        {
            // warning this value can be already instanciate
            var obj = new ReadVarBasic();

            // An empty element still yields a new ReadVarBasic with its constructor values, so
            // Value is never left null by a read.
            if (!reader.IsEmptyElement)
            {
                var rootNode = reader.Name;

                // The loop ends on the root's closing tag and does not consume it.
                while (!reader.EOF && !(reader.Name == rootNode && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        reader.Read();
                        continue;
                    }

                    switch (reader.Name)
                    {
                        case "ObjType":
                            // The property's current value is passed to the helper, and the result
                            // is cast with as, so a result of any other type sets the property to
                            // null. ObjType is the only parameter typed by an enum rather than
                            // int.
                            obj.ObjType = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.ObjType) as FbParameterElementBase<FBComObjTypeParameterEnums>;                            continue;

                        case "FirstObj":
                            obj.FirstObj = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.FirstObj) as FbParameterElementBase<int>;                            continue;

                        case "Quantity":
                            obj.Quantity = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.Quantity) as FbParameterElementBase<int>;                            continue;

                        case "IndexData":
                            obj.IndexData = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.IndexData) as FbParameterElementBase<int>;                            continue;

                        // The root start tag also reaches this branch on the first pass. No Read
                        // follows the break, so progress depends on the base reader advancing the
                        // reader; a node it leaves unread would be handed to it again.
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
            if (Value == null)
                return;

            //function blocks base tag
            MotherClassAdapterServices.ComFunctionBlockBaseXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);

            // These follow the base tags. A null Value exits earlier and writes neither the base
            // tags nor the parameters.
            ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "ObjType", Value.ObjType);
            ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "FirstObj", Value.FirstObj);
            ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Quantity", Value.Quantity);
            ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "IndexData", Value.IndexData);
        }
    }
}
