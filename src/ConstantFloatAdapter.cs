/*
 * Reads and writes a ConstantFloat. The Value child is parsed as a single-precision number, and
 * all other children are handed to the shared constant-object reader acting on the same instance.
 * Writing puts the shared constant fields first, then Value, except in metadata output at or after
 * the SoMachineBasicV1_1 project version for a constant whose OnlyAddSymbolAndComment returns
 * true.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class ConstantFloatAdapter : SerializerAdapterBase<ConstantFloat>
    {
        public ConstantFloatAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var result = new ConstantFloat();
            
            //Gestion d'un objet vide
            if (!reader.IsEmptyElement)
            {
                //Lit l'intérieur de l'objet
                var elementName = reader.Name;
                // Exits at the matching closing tag or end of input, with the reader still on the
                // closing tag.
                while ((!reader.EOF) && ((reader.Name != elementName) || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Value":
                                    // An absent Value element leaves result.Value at the
                                    // ConstantFloat's constructed value.
                                    result.Value = ReadWriteXmlHelper.ReadSingle(reader);
                                    break;
                            default:
                                    // Everything else, such as the shared constant fields, is read
                                    // into the same result object.
                                    MotherClassAdapterServices.ConstantObjectXmlReader(reader,SerializerProvider,CurrentVersion, IsMetadata,result);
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
            // Set even when the source element was empty.
            Value = result;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                MotherClassAdapterServices.ConstantObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
                // Value is skipped only when all three tests fail, for example a metadata write at
                // V1_1 or later for a constant that reports OnlyAddSymbolAndComment as true.
                // Turning off any one of these, such as writing non-metadata, brings Value back.
                if ((IsMetadata == false) || (CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.SoMachineBasicV1_1)) || (Value.OnlyAddSymbolAndComment() == false))
                {
                    ReadWriteXmlHelper.WriteSingle(writer, "Value", Value.Value);
                }
            }
        }
    }
}
