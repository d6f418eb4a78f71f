/*
 * Converts a DataLoggingBlock to and from XML. The block holds a collection of DataLoggingRecord
 * items plus three settings: AddDateTime, DataLoggingType and MaxFileSize. Reading dispatches
 * those four names, fills the records collection in place through the collection helper, and sends
 * every other element to the generic function block reader acting on the same instance. Writing,
 * for a non-null Value, emits the function block base fields first, then the records, then the
 * three settings in that order.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.DataLogging;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.DataLogging
{
    /// <summary>
    /// Adapter bound to DataLoggingBlock, using inherited context members.
    /// </summary>
    internal class DataLoggingBlockAdapter : SerializerAdapterBase<DataLoggingBlock>
    {
        public DataLoggingBlockAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var result = new DataLoggingBlock();

            //Gestion d'un objet vide
            if (!reader.IsEmptyElement)
            {
                //Lit l'intérieur de l'objet
                var elementName = reader.Name;
                // Ends on the matching closing tag or at end of input, leaving the reader on that
                // closing tag.
                while ((!reader.EOF) && ((reader.Name != elementName) || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Records":
                                // The records are read into the collection already held by the new
                                // block, with DataLoggingRecord as the item type. Each record
                                // element is expected to be handled by the record adapter
                                // registered for that type.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, result.Records, typeof(DataLoggingRecord));
                                break;
                            case "AddDateTime":
                                result.AddDateTime = ReadWriteXmlHelper.ReadBoolean(reader);
                                break;
                            case "DataLoggingType":
                                // The value TriggeredByOneInput is passed to ReadEnum together
                                // with the reader.
                                result.DataLoggingType = ReadWriteXmlHelper.ReadEnum(reader, DataLoggingType.TriggeredByOneInput);
                                break;
                            case "MaxFileSize":
                                // If an element is missing, its setting keeps the value the new
                                // block was constructed with.
                                result.MaxFileSize = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            default:
                                // Unrecognized elements go to the general function block reader,
                                // not the Com variant used by the communication blocks.
                                MotherClassAdapterServices.FunctionBlockBaseXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, result);
                                break;
                        }
                    }
                    else
                    {
                        // Non-element nodes are skipped singly.
                        reader.Read();
                    }
                }
            }
            else
            {
                //Passe à la prochaine commande
                reader.Read();
            }
            // An empty element still replaces Value with a default block.
            Value = result;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Base fields come first, and the block's own elements follow in a fixed order
                // that reading does not rely on.
                MotherClassAdapterServices.FunctionBlockBaseXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Records", Value.Records);
                ReadWriteXmlHelper.WriteBoolean(writer, "AddDateTime", Value.AddDateTime);
                ReadWriteXmlHelper.WriteEnum(writer, "DataLoggingType", Value.DataLoggingType);
                ReadWriteXmlHelper.WriteInteger(writer, "MaxFileSize", Value.MaxFileSize);
            }
        }
    }
}
