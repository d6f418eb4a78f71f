/*
 * Reads and writes a SerialLineIoScannerEntity: its transmission mode, its device list, the
 * digital and register I/O scanner collections and the drives. ReadXml fills a fresh entity from
 * the child elements, filling each collection through ReadWriteXmlHelper with that collection's
 * item type, and WriteXml emits the same elements in a fixed order. Both directions are gated on
 * the V4_2 project version from the management level service. Below it the reader keeps nothing
 * and the writer emits nothing. In metadata mode the transmission mode is not written, but every
 * collection still is.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;

    internal class SerialLineIoScannerEntityAdapter : SerializerAdapterBase<SerialLineIoScannerEntity>
    {
        public SerialLineIoScannerEntityAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            // The entity is built unconditionally, and whether it is kept is decided only after
            // the whole element has been consumed, so the reader ends on the closing tag at any
            // version.
            var value = new SerialLineIoScannerEntity();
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
                            case "TransmissionMode":
                                // The entity's current TransmissionMode is handed to the helper as
                                // its starting value, and the returned struct replaces it.
                                value.TransmissionMode = ReadWriteXmlHelper.ReadStructObject<TransmissionMode>(reader, value.TransmissionMode);
                                break;
                            case "Devices":
                                // Devices is emptied before filling, so the entity holds only the
                                // devices listed in this element; the collections below are filled
                                // without being cleared first.
                                value.Devices.Clear();
                                ReadWriteXmlHelper.ReadObjectCollection(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    value.Devices,
                                    typeof(SerialLineIoScannerDeviceEntity));

                                break;
                            case "DigitalInputsIoScanner":
                                // Digital inputs and outputs share the DigitalIoScanner item type;
                                // only the target collection differs.
                                ReadWriteXmlHelper.ReadObjectCollection(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    value.DigitalInputsIoScanner,
                                    typeof(DigitalIoScanner));
                                break;
                            case "DigitalOutputsIoScanner":
                                ReadWriteXmlHelper.ReadObjectCollection(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    value.DigitalOutputsIoScanner,
                                    typeof(DigitalIoScanner));
                                break;
                            case "RegisterInputsIoScanner":
                                // Register inputs and outputs use RegisterIoScanner items, while
                                // the two status collections below use RegisterIoScannerStatus.
                                ReadWriteXmlHelper.ReadObjectCollection(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    value.RegisterInputsIoScanner,
                                    typeof(RegisterIoScanner));
                                break;
                            case "RegisterOutputsIoScanner":
                                ReadWriteXmlHelper.ReadObjectCollection(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    value.RegisterOutputsIoScanner,
                                    typeof(RegisterIoScanner));
                                break;
                            case "RegisterDeviceStatusIoScanner":
                                ReadWriteXmlHelper.ReadObjectCollection(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    value.RegisterDeviceStatusIoScanner,
                                    typeof(RegisterIoScannerStatus));
                                break;
                            case "RegisterInputsStatusIoScanner":
                                ReadWriteXmlHelper.ReadObjectCollection(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    value.RegisterInputsStatusIoScanner,
                                    typeof(RegisterIoScannerStatus));
                                break;
                            case "Drives":
                                // Drive is named by its full path because the namespace that holds
                                // the type is also called Drive.
                                ReadWriteXmlHelper.ReadObjectCollection(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    value.Drives,
                                    typeof(JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive.Drive));
                                break;
                            default:
                                // An unrecognized child moves the reader one node, and the loop
                                // resumes.
                                reader.Read();
                                break;
                        }
                        // Handled branches move the reader themselves, so continue skips the Read
                        // that follows.
                        continue;
                    }
                    reader.Read();
                }
            }
            else
            {
                // A self-closing element still goes through the V4_2 check below, so at V4_2 or
                // later it yields a default entity.
                reader.Read();
            }
            // Below V4_2 the parsed entity is dropped and Value keeps whatever it held before this
            // call; a V4_1 project, for example, reads the element fully but stores nothing.
            if (this.CurrentVersion >= this.ManagementLevelService.GetProjectVersion(ManagementLevel.V4_2))
            {
                this.Value = value;
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            // A null Value writes no children.
            if (this.Value == null)
            {
                return;
            }
            // Nothing is written below V4_2, so an older target loses the whole scanner
            // configuration.
            if (this.CurrentVersion >= this.ManagementLevelService.GetProjectVersion(ManagementLevel.V4_2))
            {
                // TransmissionMode is left out of metadata, although the reader above still
                // accepts it when it is present.
                if (!this.IsMetadata)
                {
                    // Written as the struct's ToString text, under the same element name the
                    // reader looks for.
                    ReadWriteXmlHelper.WriteString(writer, "TransmissionMode", Value.TransmissionMode.ToString());
                }
                // The collections follow in a fixed order, each under the element name the reader
                // switches on; each collection is passed to the helper whatever its size.
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Devices", this.Value.Devices);
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "DigitalInputsIoScanner", this.Value.DigitalInputsIoScanner);
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "DigitalOutputsIoScanner", this.Value.DigitalOutputsIoScanner);
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "RegisterInputsIoScanner", this.Value.RegisterInputsIoScanner);
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "RegisterOutputsIoScanner", this.Value.RegisterOutputsIoScanner);
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "RegisterDeviceStatusIoScanner", this.Value.RegisterDeviceStatusIoScanner);
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "RegisterInputsStatusIoScanner", this.Value.RegisterInputsStatusIoScanner);
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Drives", this.Value.Drives);
            }
        }
    }
}
