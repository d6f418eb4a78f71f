/*
 * Serializes one DataLoggingRecord as an Index integer and a Value string. Unlike the other
 * adapters, it has no shared base reader or writer: unknown elements are passed over, and only
 * these two fields are written.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.DataLogging;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.DataLogging
{
    /// <summary>
    /// Adapter bound to DataLoggingRecord, with no base-class fields to handle.
    /// </summary>
    internal class DataLoggingRecordAdapter : SerializerAdapterBase<DataLoggingRecord>
    {
        public DataLoggingRecordAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var result = new DataLoggingRecord();

            //Gestion d'un objet vide
            if (!reader.IsEmptyElement)
            {
                //Lit l'intérieur de l'objet
                var elementName = reader.Name;
                // Stops at the closing tag matching the starting element or at end of input,
                // leaving the reader on that tag.
                while ((!reader.EOF) && ((reader.Name != elementName) || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Index":
                                result.Index = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            case "Value":
                                // If either element is missing, that field keeps its constructed
                                // value.
                                result.Value = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            default:
                                // Read moves only one node, into the unknown element's own
                                // content. The loop then visits those child nodes one by one,
                                // dispatching any nested element by its name.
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
                //Passe à la prochaine commande
                reader.Read();
            }
            // An empty element still yields a new record in Value.
            Value = result;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Only Index and Value are written, in that order, and a null Value writes
                // nothing.
                ReadWriteXmlHelper.WriteInteger(writer, "Index", Value.Index);
                ReadWriteXmlHelper.WriteString(writer, "Value", Value.Value);
            }
        }
    }
}
