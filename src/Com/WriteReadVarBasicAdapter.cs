/*
 * Converts a WriteReadVarBasic function block to and from XML. ReadXml builds a fresh block and
 * walks the child elements of the current element. It fills the seven write and read parameters it
 * recognizes by name, and hands every other element to the shared Com function block reader so the
 * inherited fields land on the same object. The finished block is stored in Value. WriteXml does
 * the reverse for a non-null Value: the shared Com base writer runs first, then the seven
 * parameters follow in a fixed order, which reading does not depend on because it dispatches on
 * names.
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
    /// Adapter bound to WriteReadVarBasic. SerializerProvider, ManagementLevelService,
    /// CurrentVersion, IsMetadata and Value are inherited members, used here to pass context down
    /// to the helpers.
    /// </summary>
    internal class WriteReadVarBasicAdapter : SerializerAdapterBase<WriteReadVarBasic>
    {
        /// <summary>
        /// Passes every argument unchanged to the base and keeps no state of its own.
        /// </summary>
        public WriteReadVarBasicAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var result = new WriteReadVarBasic();
            
            //Gestion d'un objet vide
            if (!reader.IsEmptyElement)
            {
                //Lit l'intérieur de l'objet
                var currentElement = reader.Name;
                // Stops on the closing tag whose name matches the starting element, or at end of
                // input, and leaves the reader on that closing tag. Each pass must move the reader
                // forward, either through a helper or through Read below, or the loop would not
                // progress.
                while ((!reader.EOF) && ((reader.Name != currentElement) || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    // Only element nodes are dispatched. Text, whitespace, comments and nested end
                    // tags go to the else branch and are stepped over one node at a time.
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "ObjType":
                                // The current property value is handed to the helper, and the
                                // result is cast with as. A returned object of another parameter
                                // type therefore sets ObjType to null instead of throwing.
                                result.ObjType = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, result.ObjType) as FbParameterElementBase<FBComObjTypeParameterEnums>;
                                break;
                            case "FirstWriteObj":
                                // The remaining six parameters follow the same pattern, typed as
                                // int parameters.
                                result.FirstWriteObj = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, result.FirstWriteObj) as FbParameterElementBase<int>;
                                break;
                            case "WriteQuantity":
                                result.WriteQuantity = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, result.WriteQuantity) as FbParameterElementBase<int>;
                                break;
                            case "IndexDataOut":
                                result.IndexDataOut = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, result.IndexDataOut) as FbParameterElementBase<int>;
                                break;
                            case "FirstReadObj":
                                result.FirstReadObj = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, result.FirstReadObj) as FbParameterElementBase<int>;
                                break;
                            case "ReadQuantity":
                                result.ReadQuantity = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, result.ReadQuantity) as FbParameterElementBase<int>;
                                break;
                            case "IndexDataIn":
                                result.IndexDataIn = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, result.IndexDataIn) as FbParameterElementBase<int>;
                                break;
                            default:
                                // Any element not named above, including the fields common to all
                                // Com function blocks, goes to the shared reader, which writes
                                // into this same result object.
                                MotherClassAdapterServices.ComFunctionBlockBaseXmlReader(reader,SerializerProvider,CurrentVersion, IsMetadata,result);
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
                //Passe à la prochaine commande
                reader.Read();
            }
            // Value is replaced even for an empty element, so an empty element yields a block
            // holding only constructor defaults.
            Value = result;            
        }

        public override void WriteXml(XmlWriter writer)
        {
            // A null Value produces no output at all.
            if (Value != null)
            {
                // The base fields are written before the specific parameters. Reading accepts them
                // in any order because it matches each element by name.
                MotherClassAdapterServices.ComFunctionBlockBaseXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "ObjType", Value.ObjType);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "FirstWriteObj", Value.FirstWriteObj);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "WriteQuantity", Value.WriteQuantity);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "IndexDataOut", Value.IndexDataOut);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "FirstReadObj", Value.FirstReadObj);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "ReadQuantity", Value.ReadQuantity);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "IndexDataIn", Value.IndexDataIn);                
            }
        }
    }
}
