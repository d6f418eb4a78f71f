/*
 * Converts a SerialLineIoScannerInitRequestEntity to and from XML through ReadWriteXmlHelper.
 * ReadXml fills the request id, access type, offset, length, initialization value, comment and
 * edit flag, in any child order. WriteXml writes the full set only outside metadata, and in
 * metadata only the comment. The comment is written only when it has text, so an empty or null
 * comment is absent from the output and stays at the entity's default when read.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    internal class SerialLineIoScannerInitRequestEntityAdapter : SerializerAdapterBase<SerialLineIoScannerInitRequestEntity>
    {
        public SerialLineIoScannerInitRequestEntityAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var obj = new SerialLineIoScannerInitRequestEntity();
            if (!reader.IsEmptyElement)
            {
                string baseElementName = reader.Name;
                while (!reader.EOF)
                {
                    if (reader.Name == baseElementName && reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "RequestId":
                                obj.RequestId = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "AccessType":
                                // Word is the default passed to the enum reader for this field.
                                obj.AccessType = ReadWriteXmlHelper.ReadEnum<IoScannerInitRequestAccessType>(reader, IoScannerInitRequestAccessType.Word);
                                break;

                            case "Offset":
                                // Offset and InitializationValue are kept as raw strings, with no
                                // parsing into numbers here.
                                obj.Offset = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "Length":
                                // Length is an unsigned 16-bit value, so it lies between 0 and
                                // 65535.
                                obj.Length = ReadWriteXmlHelper.ReadUnsignedShort(reader, 0);
                                break;

                            case "InitializationValue":
                                obj.InitializationValue = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "Comment":
                                obj.Comment = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "CanEditInitRequest":
                                obj.CanEditInitRequest = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            default:
                                reader.Read();
                                break;
                        }
                        continue;
                    }
                    reader.Read();
                }
            }
            else
            {
                // An empty element gives an entity with constructor defaults only.
                reader.Read();
            }
            this.Value = obj;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value == null)
            {
                return;
            }
            // Metadata keeps only the comment: a metadata write of a request with comment text
            // produces a single Comment element and nothing else.
            if (!this.IsMetadata)
            {
                ReadWriteXmlHelper.WriteInteger(writer, "RequestId", this.Value.RequestId);
                ReadWriteXmlHelper.WriteEnum(writer, "AccessType", this.Value.AccessType);
                ReadWriteXmlHelper.WriteString(writer, "Offset", this.Value.Offset);
                // The write order differs from the order of the read cases, which has no effect
                // because the reader dispatches by name.
                ReadWriteXmlHelper.WriteUnsignedShort(writer, "Length", this.Value.Length);
                ReadWriteXmlHelper.WriteString(writer, "InitializationValue", this.Value.InitializationValue);
                ReadWriteXmlHelper.WriteBoolean(writer, "CanEditInitRequest", this.Value.CanEditInitRequest);
            }
            // A null or empty comment writes no element, in metadata or not, and a later read then
            // leaves Comment at its constructor value.
            if (!string.IsNullOrEmpty(this.Value.Comment))
            {
                ReadWriteXmlHelper.WriteString(writer, "Comment", this.Value.Comment);
            }
        }
    }
}
