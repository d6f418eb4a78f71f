/*
 * Reads and writes the configuration of a serial line. It covers the modem fields (Id, phone
 * number, modem port, AT initialisation command, escape characters, frame timing flag and data
 * bits) and passes every other element to the shared serial line entity reader and writer in
 * MotherClassAdapterServices. ReadXml builds a new entity and matches children by name, so their
 * order does not matter. WriteXml writes the shared part first and then every modem field, with no
 * element skipped for holding a default value. A null Value produces no output.
 */
#region using directives


using System.Xml;

using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;


#endregion

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class SerialLineConfigurationEntityAdapter : SerializerAdapterBase<SerialLineConfigurationEntity>
    {
        #region Constructor

        public SerialLineConfigurationEntityAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata)
        {
            
        }

        #endregion
        #region SerializerAdapterBase overriden members
        public override void ReadXml(XmlReader reader)
        {
            // The entity is built before the empty-element check, so a self-closing element still
            // yields a new entity with constructor values.
            SerialLineConfigurationEntity serialLineCfg = new SerialLineConfigurationEntity();
            if (reader.IsEmptyElement == false)
            {
                string elementName = reader.Name;
                // The loop ends at the element's own end tag or at end of input, and leaves the
                // reader on that end tag.
                while (!reader.EOF && !(reader.Name == elementName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            #region SerialLineConfigurationEntity Properties

                            case "Id":
                                // ReadGuid receives null as its default argument, and the result
                                // is stored in Id.
                                serialLineCfg.Id = Helpers.ReadWriteXmlHelper.ReadGuid(reader, null);
                                break;
                            case "PhoneNumber":
                                serialLineCfg.PhoneNumber = Helpers.ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "ModemPort":
                                serialLineCfg.ModemPort = Helpers.ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "AtInitCommand":
                                serialLineCfg.AtInitCommand = Helpers.ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "EscapeChars":
                                serialLineCfg.EscapeChars = Helpers.ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "AutomaticTimeBetweenFrames":
                                serialLineCfg.AutomaticTimeBetweenFrames = Helpers.ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "ModemDataBits":
                                // _7 is the default handed to the enum reader for this element.
                                serialLineCfg.ModemDataBits = Helpers.ReadWriteXmlHelper.ReadEnum<ModemDataBits>(reader, ModemDataBits._7);
                                break;

                            #endregion
                            default:
                                // All other names, including the shared serial line settings, go
                                // to the common reader, which must move the reader forward for the
                                // loop to progress.
                                MotherClassAdapterServices.BaseSerialLineEntityXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, serialLineCfg);
                                break;
                        }
                    }
                    else
                    {
                        // Non-element nodes, such as whitespace and the closing tags of children,
                        // are skipped one at a time.
                        reader.Read();
                    }
                }
            }
            else
            {
                // Steps past the self-closing element, leaving the new entity unchanged.
                reader.Read();
            }
            Value = serialLineCfg;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {

                // The shared serial line elements are written before the modem fields. Because
                // ReadXml matches by name, it accepts them in either order.
                MotherClassAdapterServices.BaseSerialLineEntityXmlWriter(writer, SerializerProvider, CurrentVersion, IsMetadata,
                    Value);
                #region Anything else to write in serial Line ENtity
                // Id is written as its ToString text, to be matched by the Id case in ReadXml.
                Helpers.ReadWriteXmlHelper.WriteString(writer, "Id", Value.Id.ToString());

                #endregion
                // The string fields are written even when empty, so each one appears in every
                // saved configuration.
                Helpers.ReadWriteXmlHelper.WriteString(writer, "PhoneNumber", Value.PhoneNumber);
                Helpers.ReadWriteXmlHelper.WriteString(writer, "ModemPort", Value.ModemPort);
                Helpers.ReadWriteXmlHelper.WriteString(writer, "AtInitCommand", Value.AtInitCommand);
                Helpers.ReadWriteXmlHelper.WriteString(writer, "EscapeChars", Value.EscapeChars);
                Helpers.ReadWriteXmlHelper.WriteBoolean(writer, "AutomaticTimeBetweenFrames", Value.AutomaticTimeBetweenFrames);
                Helpers.ReadWriteXmlHelper.WriteEnum(writer, "ModemDataBits", Value.ModemDataBits);
            }
        }
        #endregion
    }

}
