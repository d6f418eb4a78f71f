/*
 * Reads and writes a SerialLineEntity as XML. ReadXml walks the child elements of the current
 * element until its matching end tag. It fills a fresh entity field by field and hands any element
 * it does not name to the shared serial-line reader, then stores the result in Value. WriteXml
 * first emits the shared fields, then the ASCII settings and the physical medium. It then writes a
 * single TransmissionMode string that folds Protocol and the Modbus transmission mode together,
 * slave id and addressing only for some protocols, and finally Polarization. ReadXml's
 * TransmissionMode case decodes exactly the strings WriteXml produces, so the two must be changed
 * together.
 */
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using System;
using System.Xml;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    /// <summary>
    /// Serial line adapter
    /// </summary>
    class SerialLineEntityAdapter : SerializerAdapterBase<SerialLineEntity>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="provider"><see cref="ITypeSerializerProvider"/></param>
        /// <param name="managementLevelService"><see cref="IManagementLevelService"/></param>
        /// <param name="version"><see cref="Version"/></param>
        /// <param name="isMetadata"><see cref="Boolean"/></param>
        public SerialLineEntityAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {

        }

        /// <summary>
        /// Read the xml of the plcobject recuperate by the reader
        /// </summary>
        /// <param name="reader">XmlReader to read</param>
        public override void ReadXml(XmlReader reader)
        {
            // A new entity is built for every read, and Value is replaced only at the end, so a
            // read that throws part way leaves the previous Value in place.
            var newValue = new SerialLineEntity();
            // A self-closing element has no children and no end tag to stop on, so the loop is
            // skipped entirely.
            if (!reader.IsEmptyElement)
            {
                // The element's own name is recorded so the loop can stop at the first end element
                // carrying that name.
                var currentElementName = reader.Name;
                // The loop ends on EOF or when the reader sits on the end tag of the starting
                // element; that closing tag is left unconsumed for the caller.
                while (!reader.EOF && !(reader.Name == currentElementName && reader.NodeType != XmlNodeType.Whitespace && reader.NodeType != XmlNodeType.SignificantWhitespace && reader.NodeType == XmlNodeType.EndElement))
                {
                    // Every branch of the switch relies on its read call moving the reader past
                    // the element; a branch that did not advance would make the loop see the same
                    // node again without end.
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // The case labels come from nameof, so each evaluates to the bare property
                        // name, for example "StartCharacterEnabled". Renaming a property therefore
                        // changes the XML name and stops existing files from matching.
                        switch (reader.Name)
                        {
                            //ASCII

                            case nameof(SerialLineEntity.AsciiEntity.StartCharacterEnabled):
                                newValue.AsciiEntity.StartCharacterEnabled = reader.ReadBoolean();
                                break;
                            case nameof(SerialLineEntity.AsciiEntity.FirstEndCharacterEnabled):
                                newValue.AsciiEntity.FirstEndCharacterEnabled = reader.ReadBoolean();
                                break;
                            case nameof(SerialLineEntity.AsciiEntity.SecondEndCharacterEnabled):
                                newValue.AsciiEntity.SecondEndCharacterEnabled = reader.ReadBoolean();
                                break;
                            case nameof(SerialLineEntity.AsciiEntity.FrameLengthReceivedAvailable):
                                newValue.AsciiEntity.FrameLengthReceivedAvailable = reader.ReadBoolean();
                                break;
                            case nameof(SerialLineEntity.AsciiEntity.FrameReceivedTimeoutAvailable):
                                newValue.AsciiEntity.FrameReceivedTimeoutAvailable = reader.ReadBoolean();
                                break;
                            // InitCommand lives on the entity itself, not on AsciiEntity, even
                            // though it sits among the ASCII fields.
                            case nameof(SerialLineEntity.InitCommand):
                                newValue.InitCommand = reader.ReadString();
                                break;
                            case nameof(SerialLineEntity.AsciiEntity.SendFrameCharacter):
                                newValue.AsciiEntity.SendFrameCharacter = reader.ReadBoolean();
                                break;
                            case nameof(SerialLineEntity.AsciiEntity.StartCharacter):
                                newValue.AsciiEntity.StartCharacter = reader.ReadInteger();
                                break;
                            case nameof(SerialLineEntity.AsciiEntity.FirstEndCharacter):
                                newValue.AsciiEntity.FirstEndCharacter = reader.ReadInteger();
                                break;
                            case nameof(SerialLineEntity.AsciiEntity.FrameLengthReceived):
                                newValue.AsciiEntity.FrameLengthReceived = reader.ReadInteger();
                                break;
                            case nameof(SerialLineEntity.AsciiEntity.FrameReceivedTimeout):
                                newValue.AsciiEntity.FrameReceivedTimeout = reader.ReadInteger();
                                break;
                            case nameof(SerialLineEntity.AsciiEntity.SecondEndCharacter):
                                newValue.AsciiEntity.SecondEndCharacter = reader.ReadInteger();
                                break;

                            //RTU

                            case nameof(SerialLineEntity.PhysicalMedium):
                                newValue.PhysicalMedium = reader.ReadStructObject(newValue.PhysicalMedium);
                                break;
                            // This literal equals nameof(Value.ModbusEntity.TransmissionMode),
                            // which is the name WriteXml uses, so this case reads what the writer
                            // produces.
                            case "TransmissionMode": //To keep only for retro compatibility
                                var ScannerMode = reader.ReadString();
                                // Each string sets the protocol and, for Modbus and IO scanner,
                                // the transmission mode. For example,
                                // "TransmissionModeIoScannerAscii" gives IoScanner with Ascii.
                                // "TransmissionModeAscii" sets only the protocol, and any
                                // unrecognised string leaves both values as the new entity had
                                // them.
                                switch (ScannerMode)
                                {
                                    case "TransmissionModeModbusRtu":
                                        newValue.Protocol = Protocol.ModbusSerialLine;
                                        newValue.ModbusEntity.TransmissionMode = TransmissionMode.Rtu;
                                        break;
                                    case "TransmissionModeModbusAscii":
                                        newValue.Protocol = Protocol.ModbusSerialLine;
                                        newValue.ModbusEntity.TransmissionMode = TransmissionMode.Ascii;
                                        break;
                                    case "TransmissionModeAscii":
                                        newValue.Protocol = Protocol.AsciiCommunication;
                                        break;
                                    case "TransmissionModeIoScannerRtu":
                                        newValue.Protocol = Protocol.IoScanner;
                                        newValue.ModbusEntity.TransmissionMode = TransmissionMode.Rtu;
                                        break;
                                    case "TransmissionModeIoScannerAscii":
                                        newValue.Protocol = Protocol.IoScanner;
                                        newValue.ModbusEntity.TransmissionMode = TransmissionMode.Ascii;
                                        break;
                                }
                                break;
                            // An explicit Protocol element overwrites whatever a TransmissionMode
                            // element set earlier, and is itself overwritten by one that comes
                            // later, so document order decides.
                            case nameof(SerialLineEntity.Protocol):
                                newValue.Protocol = reader.ReadStructObject(newValue.Protocol);
                                break;
                            case nameof(SerialLineEntity.Polarization):
                                // Polarization goes through the provider-based object reader; the
                                // as-cast yields null if the returned object is not a
                                // DynamiqueEnumType.
                                newValue.Polarization = reader.ReadObject(SerializerProvider, CurrentVersion, IsMetadata, newValue.Polarization, typeof(DynamiqueEnumType)) as DynamiqueEnumType;
                                break;                                
                            // The label evaluates to "SlaveId". The value is copied into
                            // DisplayEntity so both entities agree, because WriteXml takes it from
                            // DisplayEntity for TelephonyModem and from ModbusEntity for
                            // ModbusSerialLine.
                            case nameof(SerialLineEntity.ModbusEntity.SlaveId): //Keep it for retro-compatibility
                                newValue.ModbusEntity.SlaveId = reader.ReadInteger();
                                newValue.DisplayEntity.SlaveId = newValue.ModbusEntity.SlaveId;
                                break;
                            // Addressing is mirrored into DisplayEntity for the same reason as
                            // SlaveId.
                            case nameof(SerialLineEntity.ModbusEntity.Addressing):
                                newValue.ModbusEntity.Addressing = reader.ReadStructObject(newValue.ModbusEntity.Addressing);
                                newValue.DisplayEntity.Addressing = newValue.ModbusEntity.Addressing;
                                break;

                            default:
                                // Unnamed elements, including the fields the shared writer emits,
                                // are passed to the shared reader with the same entity instance.
                                MotherClassAdapterServices.BaseSerialLineEntityXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, newValue);
                                break;

                        }
                    }
                    else
                    {
                        // Text, whitespace, comments and child end tags are stepped over one node
                        // at a time.
                        reader.Read();
                    }
                }
            }
            else
            {
                //read the <SerialLine /> of the file.
                reader.Read();
            }

            // ModemReference is not handled by any case above, so only the default branch can have
            // set it. An exact, case-sensitive match forces TelephonyModem regardless of what
            // TransmissionMode or Protocol said. The null check comes first so Equals is never
            // called on null.
            if (!string.IsNullOrEmpty(newValue.ModemReference) && newValue.ModemReference.Equals("TMH2GDB"))
            {
                newValue.Protocol = Protocol.TelephonyModem; 
            }

            Value = newValue;
        }
        
        /// <summary>
        /// Write the xml of the plcobject
        /// </summary>
        /// <param name="writer">XmlWriter to fill with xml element</param>
        public override void WriteXml(XmlWriter writer)
        {
            // With a null Value no child elements are written at all.
            if (Value != null)
            {
                // Shared fields are written first. The reader's switch does not depend on element
                // order, except for the Protocol and TransmissionMode interplay.
                MotherClassAdapterServices.BaseSerialLineEntityXmlWriter(writer, SerializerProvider, CurrentVersion,IsMetadata, Value);

                writer.WriteBoolean(nameof(Value.AsciiEntity.StartCharacterEnabled), Value.AsciiEntity.StartCharacterEnabled);
                writer.WriteBoolean(nameof(Value.AsciiEntity.FirstEndCharacterEnabled), Value.AsciiEntity.FirstEndCharacterEnabled);
                writer.WriteBoolean(nameof(Value.AsciiEntity.SecondEndCharacterEnabled), Value.AsciiEntity.SecondEndCharacterEnabled);
                writer.WriteBoolean(nameof(Value.AsciiEntity.FrameLengthReceivedAvailable), Value.AsciiEntity.FrameLengthReceivedAvailable);
                writer.WriteBoolean(nameof(Value.AsciiEntity.FrameReceivedTimeoutAvailable), Value.AsciiEntity.FrameReceivedTimeoutAvailable);
                writer.WriteString(nameof(Value.InitCommand), Value.InitCommand);
                writer.WriteBoolean(nameof(Value.AsciiEntity.SendFrameCharacter), Value.AsciiEntity.SendFrameCharacter);
                writer.WriteInteger(nameof(Value.AsciiEntity.StartCharacter), Value.AsciiEntity.StartCharacter);
                writer.WriteInteger(nameof(Value.AsciiEntity.FirstEndCharacter), Value.AsciiEntity.FirstEndCharacter);
                writer.WriteInteger(nameof(Value.AsciiEntity.FrameLengthReceived), Value.AsciiEntity.FrameLengthReceived);
                writer.WriteInteger(nameof(Value.AsciiEntity.FrameReceivedTimeout), Value.AsciiEntity.FrameReceivedTimeout);
                writer.WriteInteger(nameof(Value.AsciiEntity.SecondEndCharacter), Value.AsciiEntity.SecondEndCharacter);
                // PhysicalMedium is written as its ToString text and read back through
                // ReadStructObject.
                writer.WriteString(nameof(Value.PhysicalMedium), Value.PhysicalMedium.ToString());
                // Protocol and mode collapse into one string. For example, ModbusSerialLine with
                // Rtu writes "TransmissionModeModbusRtu", which ReadXml turns back into both
                // values. Other protocols, or modes other than Rtu and Ascii, write no
                // TransmissionMode element.
                if (Value.Protocol == Protocol.ModbusSerialLine)
                {
                    if (Value.ModbusEntity.TransmissionMode == TransmissionMode.Rtu)
                    {
                        writer.WriteString(nameof(Value.ModbusEntity.TransmissionMode), "TransmissionModeModbusRtu");
                    }
                    else if (Value.ModbusEntity.TransmissionMode == TransmissionMode.Ascii)
                    {
                        writer.WriteString(nameof(Value.ModbusEntity.TransmissionMode), "TransmissionModeModbusAscii");
                    }
                }
                else if (Value.Protocol == Protocol.IoScanner)
                {
                    if (Value.ModbusEntity.TransmissionMode == TransmissionMode.Rtu)
                    {
                        writer.WriteString(nameof(Value.ModbusEntity.TransmissionMode), "TransmissionModeIoScannerRtu");
                    }
                    else if (Value.ModbusEntity.TransmissionMode == TransmissionMode.Ascii)
                    {
                        writer.WriteString(nameof(Value.ModbusEntity.TransmissionMode), "TransmissionModeIoScannerAscii");
                    }
                }
                else if (Value.Protocol == Protocol.AsciiCommunication)
                {
                    // For AsciiCommunication only the protocol is encoded; the Modbus transmission
                    // mode is not preserved.
                    writer.WriteString(nameof(Value.ModbusEntity.TransmissionMode), "TransmissionModeAscii");
                }
                
                // SlaveId is written only for TelephonyModem, taken from DisplayEntity, and for
                // ModbusSerialLine, taken from ModbusEntity. Both use the element name "SlaveId",
                // so on reading it lands in both entities.
                if (Value.Protocol == Protocol.TelephonyModem)
                {
                    writer.WriteInteger(nameof(Value.ModbusEntity.SlaveId), Value.DisplayEntity.SlaveId);
                } 
                else if (Value.Protocol == Protocol.ModbusSerialLine)
                {
                    writer.WriteInteger(nameof(Value.ModbusEntity.SlaveId), Value.ModbusEntity.SlaveId);
                }

                // Addressing follows the same protocol rule and sources as SlaveId; IoScanner and
                // AsciiCommunication write neither.
                if (Value.Protocol == Protocol.TelephonyModem)
                {
                    writer.WriteString(nameof(Value.ModbusEntity.Addressing), Value.DisplayEntity.Addressing.ToString());
                }
                else if (Value.Protocol == Protocol.ModbusSerialLine)
                {
                    writer.WriteString(nameof(Value.ModbusEntity.Addressing), Value.ModbusEntity.Addressing.ToString());
                }

                // Polarization is written last through the provider, pairing with the ReadObject
                // call in ReadXml.
                writer.WriteObject(SerializerProvider, CurrentVersion, IsMetadata, nameof(Value.Polarization), Value.Polarization);
            }
        }
    }
}
