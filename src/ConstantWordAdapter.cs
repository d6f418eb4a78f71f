/*
 * Reads and writes a ConstantWord, whose Value is stored as a short. Reading parses the Value
 * child with ReadShort and routes every other child to the shared constant-object reader, which
 * fills the same instance. Writing emits the shared constant fields, then Value, unless metadata
 * output, a version at or above the SoMachineBasicV1_1 project version, and a true
 * OnlyAddSymbolAndComment all apply together.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    class ConstantWordAdapter : SerializerAdapterBase<ConstantWord>
    {
        public ConstantWordAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var result = new ConstantWord();
            //Gestion d'un objet vide
            if (!reader.IsEmptyElement)
            {
                //Lit l'intérieur de l'objet
                var elementName = reader.Name;
                // Leaves the reader on the starting element's closing tag, or stops at end of
                // input.
                while ((!reader.EOF) && ((reader.Name != elementName) || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Value":
                                    // Without a Value element, result.Value stays as the new
                                    // ConstantWord set it.
                                    result.Value = ReadWriteXmlHelper.ReadShort(reader);
                                    break;
                            default:
                                    MotherClassAdapterServices.ConstantObjectXmlReader(reader,SerializerProvider,CurrentVersion, IsMetadata,result);
                                    break;
                        }
                    }
                    else
                    {
                        // Any non-element node is skipped one node at a time.
                        reader.Read();
                    }
                }
            }
            else
            {
                //Passe à la prochaine commande
                reader.Read();
            }
            // An empty element still replaces Value with a default constant.
            Value = result;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                MotherClassAdapterServices.ConstantObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
                // Example: a non-metadata write always includes Value. A metadata write at V1_1 or
                // later omits it only when OnlyAddSymbolAndComment returns true.
                if ((IsMetadata == false) || (CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.SoMachineBasicV1_1)) || (Value.OnlyAddSymbolAndComment() == false))
                {
                    ReadWriteXmlHelper.WriteShort(writer, "Value", Value.Value);
                }
            }
        }
    }
}
