/*
 * Reads a SerialLineAsciiEntity from XML, matching each child element by name. Six flags are read
 * as booleans with false as the fallback, and five character, length and timeout settings are read
 * as integers with 0 as the fallback. Unlike the scanner adapters, it does not call the
 * base-object reader. WriteXml emits nothing, so this adapter only turns XML into entities.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    internal class SerialLineAsciiEntityAdapter : SerializerAdapterBase<SerialLineAsciiEntity>
    {
        #region Constructor

        public SerialLineAsciiEntityAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region Public methods

        public override void ReadXml(XmlReader reader)
        {
            var serialLineAsciiEntity = new SerialLineAsciiEntity();

            // A self-closing element yields an entity with only its constructor values, and the
            // reader just steps past it.
            if (!reader.IsEmptyElement)
            {
                // Read until the end element
                string rootElementName = reader.Name;
                // The loop ends on the root's closing tag without consuming it. Every branch below
                // advances the reader, so the loop makes progress.
                while (!reader.EOF && !(reader.Name == rootElementName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // Names are compared with exact, case-sensitive string equality, so a
                            // differently cased element falls to the default branch.
                            case "StartCharacterEnabled":
                            serialLineAsciiEntity.StartCharacterEnabled = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            case "FirstEndCharacterEnabled":
                            serialLineAsciiEntity.FirstEndCharacterEnabled = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            case "SecondEndCharacterEnabled":
                            serialLineAsciiEntity.SecondEndCharacterEnabled = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            case "FrameLengthReceivedAvailable":
                            serialLineAsciiEntity.FrameLengthReceivedAvailable = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            case "FrameReceivedTimeoutAvailable":
                            serialLineAsciiEntity.FrameReceivedTimeoutAvailable = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            case "SendFrameCharacter":
                            serialLineAsciiEntity.SendFrameCharacter = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            case "StartCharacter":
                                // The 0 is the fallback handed to the helper. An absent element is
                                // never visited, so its property keeps the constructed value.
                                serialLineAsciiEntity.StartCharacter = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "FirstEndCharacter":
                                serialLineAsciiEntity.FirstEndCharacter = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "FrameLengthReceived":
                                serialLineAsciiEntity.FrameLengthReceived = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "FrameReceivedTimeout":
                                serialLineAsciiEntity.FrameReceivedTimeout = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "SecondEndCharacter":
                                serialLineAsciiEntity.SecondEndCharacter = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            default:
                                // Unknown elements advance by only one node, so any child elements
                                // inside them are then checked against the same switch.
                                reader.Read();
                                break;
                        }
                    }
                    else
                    {
                        reader.Read(); // Skip empty nodes
                    }
                }
            }
            else
            {
                // This is an empty element: Read next child
                reader.Read();
            }

            // Value is assigned on every path, including the empty-element one.
            Value = serialLineAsciiEntity;
        }

        /// <summary>
        /// No elements are written, so a round trip through this adapter loses every field read
        /// above.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
        }

        #endregion
    }
}
