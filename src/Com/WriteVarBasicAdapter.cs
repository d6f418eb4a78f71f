/*
 * Converts a WriteVarBasic function block to and from XML with the same scheme as the write/read
 * variant, but with four parameters: ObjType, FirstObj, Quantity and IndexData. Reading matches
 * those names, hands every other element to the shared Com function block reader that fills the
 * same object, and then stores the block in Value. Writing emits the shared Com fields first, then
 * the four parameters in that order, and writes nothing when Value is null.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Com;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Com
{
    /// <summary>
    /// Adapter bound to WriteVarBasic, relying on inherited context members for version, metadata
    /// mode and the serializer provider.
    /// </summary>
    internal class WriteVarBasicAdapter : SerializerAdapterBase<WriteVarBasic>
    {
        public WriteVarBasicAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var result = new WriteVarBasic();
            
            //Gestion d'un objet vide
            if (!reader.IsEmptyElement)
            {
                //Lit l'intérieur de l'objet
                var currentElement = reader.Name;
                // Runs until the closing tag with the starting element's name or end of input, and
                // leaves the reader on that closing tag. Each branch must advance the reader for
                // the loop to move on.
                while ((!reader.EOF) && ((reader.Name != currentElement) || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "ObjType":
                                // The existing value is passed in and the result is cast with as.
                                // A mismatched parameter type becomes null rather than an
                                // exception, and the three int parameters below behave the same
                                // way.
                                result.ObjType = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, result.ObjType) as FbParameterElementBase<FBComObjTypeParameterEnums>;
                                break;
                            case "FirstObj":
                                result.FirstObj = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, result.FirstObj) as FbParameterElementBase<int>;
                                break;
                            case "Quantity":
                                result.Quantity = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, result.Quantity) as FbParameterElementBase<int>;
                                break;
                            case "IndexData":
                                result.IndexData = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, result.IndexData) as FbParameterElementBase<int>;
                                break;
                            default:
                                // Unrecognized names, including the common Com block fields, go to
                                // the shared reader, which fills the same result instance.
                                MotherClassAdapterServices.ComFunctionBlockBaseXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, result);
                                break;
                        }
                    }
                    else
                    {
                        // Non-element nodes are skipped one at a time.
                        reader.Read();
                    }
                }
            }
            else
            {
                //Passe à la prochaine commande
                reader.Read();
            }
            // An empty element still replaces Value with a freshly constructed block.
            Value = result;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Shared Com fields come first, and the parameter elements follow in a fixed
                // order.
                MotherClassAdapterServices.ComFunctionBlockBaseXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "ObjType", Value.ObjType);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "FirstObj", Value.FirstObj);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Quantity", Value.Quantity);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "IndexData", Value.IndexData);                
            }            
        }
    }
}
