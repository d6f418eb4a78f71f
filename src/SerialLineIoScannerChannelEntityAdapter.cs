/*
 * Converts a serial-line I/O scanner channel between its entity and XML. ReadXml fills a new
 * entity from named child elements and ignores anything else. It uses ReadEnum with explicit
 * fallbacks for the three enum fields and unsigned shorts for the cycling time and lengths.
 * WriteXml writes every field unconditionally, except that in metadata mode only Name and Comment
 * are written.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    internal class SerialLineIoScannerChannelEntityAdapter : SerializerAdapterBase<SerialLineIoScannerChannelEntity>
    {
        #region Constructor

        public SerialLineIoScannerChannelEntityAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region Public methods

        public override void ReadXml(XmlReader reader)
        {
            var serialLineIoScannerChannel = new SerialLineIoScannerChannelEntity();

            // A self-closing element publishes an entity with only constructor values, and the
            // reader just moves past it.
            if (!reader.IsEmptyElement)
            {
                // Read until the end element
                string rootElementName = reader.Name;
                // The loop leaves the reader on the root's closing tag, which is not consumed
                // here. Every case must advance the reader, or this loop never ends.
                while (!reader.EOF && !(reader.Name == rootElementName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // Matching is by exact, case-sensitive name, so element order does not
                            // matter. A repeated element overwrites the earlier value.
                            case "ChannelId":
                                serialLineIoScannerChannel.ChannelId = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "Name":
                                serialLineIoScannerChannel.Name = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "AccessType":
                                // The second argument is the fallback given to the helper: NotUsed
                                // for AccessType, Request for Trigger, and StopAcquisition for
                                // ErrorHandling.
                                serialLineIoScannerChannel.AccessType = ReadWriteXmlHelper.ReadEnum<IoScannerChannelAccessType>(reader, IoScannerChannelAccessType.NotUsed);
                                break;
                            case "Trigger":
                                serialLineIoScannerChannel.Trigger = ReadWriteXmlHelper.ReadEnum<IoScannerChannelTrigger>(reader, IoScannerChannelTrigger.Request);
                                break;
                            case "CyclingTime":
                                // CyclingTime, ReadLength and WriteLength are unsigned shorts, so
                                // their range is 0 to 65535.
                                serialLineIoScannerChannel.CyclingTime = ReadWriteXmlHelper.ReadUnsignedShort(reader, 0);
                                break;
                            case "MemoryBit":
                                serialLineIoScannerChannel.MemoryBit = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Comment":
                                serialLineIoScannerChannel.Comment = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            // Offsets are kept as strings, not numbers, and are written back the
                            // same way.
                            case "ReadOffset":
                                serialLineIoScannerChannel.ReadOffset = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "ReadLength":
                                serialLineIoScannerChannel.ReadLength = ReadWriteXmlHelper.ReadUnsignedShort(reader, 0);
                                break;
                            case "WriteOffset":
                                serialLineIoScannerChannel.WriteOffset = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "WriteLength":
                                serialLineIoScannerChannel.WriteLength = ReadWriteXmlHelper.ReadUnsignedShort(reader, 0);
                                break;
                            case "CanEditChannel":
                                serialLineIoScannerChannel.CanEditChannel = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "ErrorHandling":
                                serialLineIoScannerChannel.ErrorHandling = ReadWriteXmlHelper.ReadEnum<IoScannerChannelErrorHandling>(reader, IoScannerChannelErrorHandling.StopAcquisition);
                                break;

                            default:
                                // Unknown elements advance by one node only, so their child
                                // elements are then tested against this switch.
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

            // Value is assigned on every path, so a completed read always replaces the previous
            // entity.
            this.Value = serialLineIoScannerChannel;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value != null)
            {
                // In metadata mode the channel keeps only its Name and Comment. The addressing,
                // timing and access fields are left out, so they read back as constructor values.
                if (!IsMetadata)
                {
                    // Each field is written even when it holds its default, unlike the
                    // RegisterIoScanner adapter, which skips zero and empty values.
                    ReadWriteXmlHelper.WriteInteger(writer, "ChannelId", this.Value.ChannelId);
                    ReadWriteXmlHelper.WriteEnum(writer, "AccessType", this.Value.AccessType);
                    ReadWriteXmlHelper.WriteEnum(writer, "Trigger", this.Value.Trigger);
                    ReadWriteXmlHelper.WriteUnsignedShort(writer, "CyclingTime", this.Value.CyclingTime);
                    ReadWriteXmlHelper.WriteString(writer, "MemoryBit", this.Value.MemoryBit);
                    ReadWriteXmlHelper.WriteString(writer, "ReadOffset", this.Value.ReadOffset);
                    ReadWriteXmlHelper.WriteUnsignedShort(writer, "ReadLength", this.Value.ReadLength);
                    ReadWriteXmlHelper.WriteString(writer, "WriteOffset", this.Value.WriteOffset);
                    ReadWriteXmlHelper.WriteUnsignedShort(writer, "WriteLength", this.Value.WriteLength);
                    ReadWriteXmlHelper.WriteBoolean(writer, "CanEditChannel", this.Value.CanEditChannel);
                    ReadWriteXmlHelper.WriteEnum(writer, "ErrorHandling", this.Value.ErrorHandling);
                }
                // Name and Comment are written in both modes. Writing them last is harmless,
                // because reading matches by element name, not position.
                ReadWriteXmlHelper.WriteString(writer, "Name", this.Value.Name);
                ReadWriteXmlHelper.WriteString(writer, "Comment", this.Value.Comment);
            }
        }

        #endregion
    }
}
