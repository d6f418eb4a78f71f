/*
 * Reads and writes a ConstantDoubleWord. On reading, the Value child is parsed as an integer and
 * every other child goes to the shared constant-object reader, which fills the same instance. On
 * writing, the shared constant fields come first, and the Value element is added unless metadata
 * output, a CurrentVersion at or above the project version for SoMachineBasicV1_1, and a true
 * OnlyAddSymbolAndComment all coincide.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class ConstantDoubleWordAdapter : SerializerAdapterBase<ConstantDoubleWord>
    {
        public ConstantDoubleWordAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var result = new ConstantDoubleWord();
            
            //Gestion d'un objet vide
            if (!reader.IsEmptyElement)
            {
                //Lit l'intérieur de l'objet
                var elementName = reader.Name;
                // Ends on the starting element's closing tag or at end of input, leaving the
                // reader on that tag.
                while ((!reader.EOF) && ((reader.Name != elementName) || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Value":
                                    // If no Value element appears, for example because the writer
                                    // skipped it, result.Value keeps whatever a new
                                    // ConstantDoubleWord starts with.
                                    result.Value = ReadWriteXmlHelper.ReadInteger(reader);
                                    break;
                            default:
                                    MotherClassAdapterServices.ConstantObjectXmlReader(reader,SerializerProvider,CurrentVersion, IsMetadata,result);
                                    break;
                        }
                    }
                    else
                    {
                        // Non-element nodes are stepped over singly so the loop always advances.
                        reader.Read();
                    }
                }
            }
            else
            {
                //Passe à la prochaine commande
                reader.Read();
            }
            // An empty element still yields a new constant in Value.
            Value = result;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                MotherClassAdapterServices.ConstantObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
                // Worked case: metadata output at the V1_1 project version or later, for a
                // constant whose OnlyAddSymbolAndComment is true, omits Value. The same constant
                // written as non-metadata, or for an older version, includes it.
                if ((IsMetadata == false) || (CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.SoMachineBasicV1_1)) || (Value.OnlyAddSymbolAndComment() == false))
                {
                    ReadWriteXmlHelper.WriteInteger(writer, "Value", Value.Value);
                }
            }
        }
    }
}
