/*
 * Reads and writes a drum function block as XML. ReadXml handles the Bits collection and
 * StepsNumber itself and passes every other child element to the shared PLC object reader in
 * MotherClassAdapterServices. WriteXml calls the shared writer first. It then adds the
 * drum-specific elements, unless the save is a metadata save at version 1.5.0 or later that asks
 * only for symbol and comment.
 */
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class DrumBlockAdapter : SerializerAdapterBase<Drum>
    {
        #region Constructor

        public DrumBlockAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata)
        {
            
        }

        #endregion
        #region SerializerAdapterBase overriden members
        public override void ReadXml(XmlReader reader)
        {
            Drum drum = new Drum();
            if (reader.IsEmptyElement == false)
            {
                string elementName = reader.Name;
                // The loop also stops at end of input, so a document cut off before the closing
                // tag ends the read. Otherwise the reader is left on the drum's own closing tag.
                while (!reader.EOF && !(reader.Name == elementName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Bits":
                                // The collection is cleared first, so it ends up holding only the
                                // bits listed in the file, whatever a new Drum starts with.
                                drum.Bits.Clear();
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata,
                                       drum.Bits, typeof(BitForDrum));
                                break;
                            case "StepsNumber":
                                ushort steps = ReadWriteXmlHelper.ReadUnsignedShort(reader, 0);
                                // Only 1 to 8 steps are accepted. A value of 0 or 9, for example,
                                // is ignored and the constructor's value stays.
                                if (steps >= 1 && steps <= 8)
                                {
                                    drum.StepsNumber = steps;
                                }
                                break;
                            default:
                                // Any other element goes to the shared reader, which must advance
                                // the reader for the loop to progress.
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, drum);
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
                reader.Read();
            }
            Value = drum;
        }

        public override void WriteXml(XmlWriter writer)
        {
            MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value, false);
            // The drum-specific elements are skipped only when all three conditions hold: metadata
            // output, a project version at or above 1.5.0, and OnlyAddSymbolAndComment returning
            // true.
            if (!IsMetadata || CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.V_1_5_0) || !Value.OnlyAddSymbolAndComment())
            {
                if (Value != null)
                {
                    ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Bits", Value.Bits);
                }
                // A value of 8 steps is never written, so reading a file without StepsNumber
                // relies on a new Drum's own value. For example, 5 steps writes the element and 8
                // does not.
                if (Value != null && Value.StepsNumber != 8)
                {
                    ReadWriteXmlHelper.WriteUnsignedShort(writer, "StepsNumber", Value.StepsNumber);
                }
            }
        }
        #endregion
    }

}
