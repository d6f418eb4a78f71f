/*
 * Converts a ModbusEntity to and from XML: the master address, timeout, port, unit id, register
 * settings, the remote device list, the I/O scanner and drive collections, and the I/O scanner
 * flag. ReadXml builds a new entity from the child elements it finds and assigns it to Value, and
 * WriteXml emits Value's fields as child elements. Both methods compare CurrentVersion with the
 * catalog version that ManagementLevelService maps to ControllerV300. Below that version the
 * device list is kept under RemoteServers, the scanner and drive collections are not written, and
 * reads give the devices sequential ids and default names.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;

    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    /// <summary>
    /// Modbus enitty adapter
    /// </summary>
    internal class ModbusEntityAdapter : SerializerAdapterBase<ModbusEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ModbusEntityAdapter"/> class.
        /// </summary>
        /// <param name="provider">The object serializer provider.</param>
        /// <param name="managementLevelService">The management level service.</param>
        /// <param name="version">The adapter version.</param>
        /// <param name="isMetadata">Is serialized object a metatadata object.</param>
        public ModbusEntityAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Reads the XML from the specified reader.
        /// </summary>
        /// <param name="reader">An <see cref="XmlReader"/> object.</param>
        public override void ReadXml(XmlReader reader)
        {
            // A fresh entity is built on every read, so nothing from a previous Value carries
            // over.
            ModbusEntity value = new ModbusEntity();

            // An empty element has no children, so Read only moves past it and the entity keeps
            // its constructor defaults. The device renumbering below still runs.
            if (!reader.IsEmptyElement)
            {
                string parentName = reader.Name;

                // Ends on the parent's closing tag and leaves the reader on it. Every case must
                // advance the reader, because a branch that left it in place would repeat forever.
                // A later duplicate of a scalar element overwrites the earlier value.
                while (!reader.EOF && !((reader.Name == parentName) && (reader.NodeType == XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "IpMasterAddress":
                                value.IpMasterAddress = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "UseTimeout":
                                value.UseTimeout = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            case "Timeout":
                                value.Timeout = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "SlavePort":
                                value.SlavePort = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "UnitId":
                                // UnitId is nullable, unlike the other integer settings, which are
                                // read with 0 as the second argument.
                                value.UnitId = ReadWriteXmlHelper.ReadNullableInteger(reader);
                                break;

                            case "HoldingRegister":
                                value.HoldingRegister = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "InputRegister":
                                value.InputRegister = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "ModbusServerEnabled":
                                value.ModbusServerEnabled = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            // RemoteServers and Devices both fill the same Devices list with
                            // RemoteServer items, so either name is accepted at any version. The
                            // list is cleared first, so if both elements appear only the later one
                            // survives.
                            case "RemoteServers":
                                value.Devices.Clear();
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.Devices, typeof(RemoteServer));
                                break;

                            case "Devices":
                                value.Devices.Clear();
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.Devices, typeof(RemoteServer));
                                break;

                            case "DigitalInputsIoScanner":
                                // The scanner and drive collections are not cleared before
                                // reading, so a repeated element appends to what the collection
                                // already holds.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.DigitalInputsIoScanner, typeof(JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine.DigitalIoScanner));
                                break;

                            case "DigitalOutputsIoScanner":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.DigitalOutputsIoScanner, typeof(JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine.DigitalIoScanner));
                                break;

                            case "RegisterInputsIoScanner":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.RegisterInputsIoScanner, typeof(JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine.RegisterIoScanner));
                                break;

                            case "RegisterOutputsIoScanner":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.RegisterOutputsIoScanner, typeof(JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine.RegisterIoScanner));
                                break;

                            case "RegisterDeviceStatusIoScanner":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.RegisterDeviceStatusIoScanner, typeof(JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine.RegisterIoScannerStatus));
                                break;

                            case "RegisterInputsStatusIoScanner":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.RegisterInputsStatusIoScanner, typeof(JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine.RegisterIoScannerStatus));
                                break;

                            case "Drives":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.Drives, typeof(JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive.Drive));
                                break;

                            case "IsIoScanner":
                                value.IsIoScanner = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            default:
                                // Unknown elements are entered one node at a time rather than
                                // skipped whole, so their descendants are still matched against
                                // these cases.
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
                reader.Read();
            }

            // Set default device name and Id
            if (this.CurrentVersion < this.ManagementLevelService.GetCatalogVersionFromMntLevel(ManagementLevel.ControllerV300))
            {
                // Below the ControllerV300 catalog version, ids follow list position and replace
                // any earlier DeviceId. For example, three devices named empty, "Pump" and null
                // get ids 0, 1 and 2. The first and third get the localized device label followed
                // by " 0" and " 2", and "Pump" keeps its name.
                int id = 0;
                foreach (var device in value.Devices)
                {
                    device.DeviceId = id;
                    if (string.IsNullOrEmpty(device.Name))
                    {
                        // The name uses the same counter as DeviceId, so a device's default name
                        // and id stay matched.
                        string name = Common.CommonResources.LocalizationResources.Device + " " + id;
                        device.Name = name;
                    }

                    id++;
                }
            }

            // Value is assigned only after renumbering, so the stored entity already carries the
            // renumbered devices.
            this.Value = value;
        }

        /// <summary>
        /// Writes the XML from the specified writer.
        /// </summary>
        /// <param name="writer">An <see cref="XmlWriter"/> object.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // A null Value writes nothing. The scalar settings below are written at every version,
            // in this fixed order.
            if (this.Value != null)
            {
                ReadWriteXmlHelper.WriteString(writer, "IpMasterAddress", this.Value.IpMasterAddress);

                ReadWriteXmlHelper.WriteBoolean(writer, "UseTimeout", this.Value.UseTimeout);
                ReadWriteXmlHelper.WriteInteger(writer, "Timeout", this.Value.Timeout);

                ReadWriteXmlHelper.WriteInteger(writer, "SlavePort", this.Value.SlavePort);

                // Pairs with ReadNullableInteger on the read side, keeping UnitId nullable across
                // a round trip.
                ReadWriteXmlHelper.WriteNullableInteger(writer, "UnitId", this.Value.UnitId);

                ReadWriteXmlHelper.WriteInteger(writer, "HoldingRegister", this.Value.HoldingRegister);
                ReadWriteXmlHelper.WriteInteger(writer, "InputRegister", this.Value.InputRegister);

                ReadWriteXmlHelper.WriteBoolean(writer, "ModbusServerEnabled", this.Value.ModbusServerEnabled);            

                // At or above the ControllerV300 catalog version, the full set of collections is
                // written, with the device list under the Devices name.
                if (this.CurrentVersion >= this.ManagementLevelService.GetCatalogVersionFromMntLevel(ManagementLevel.ControllerV300))
                {
                    // Devices is written before the scanner collections. Order does not matter to
                    // ReadXml, because each element is dispatched by name.
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Devices", this.Value.Devices);

                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "DigitalInputsIoScanner", this.Value.DigitalInputsIoScanner);
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "DigitalOutputsIoScanner", this.Value.DigitalOutputsIoScanner);
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "RegisterInputsIoScanner", this.Value.RegisterInputsIoScanner);
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "RegisterOutputsIoScanner", this.Value.RegisterOutputsIoScanner);
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "RegisterDeviceStatusIoScanner", this.Value.RegisterDeviceStatusIoScanner);
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "RegisterInputsStatusIoScanner", this.Value.RegisterInputsStatusIoScanner);
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Drives", this.Value.Drives);

                    // IsIoScanner is written only in this branch, so it is not saved at older
                    // versions.
                    ReadWriteXmlHelper.WriteBoolean(writer, "IsIoScanner", this.Value.IsIoScanner);
                }
                else
                {
                    // Older versions write only the device list, under the RemoteServers name. The
                    // scanner collections, drives and IsIoScanner are not saved, so a file written
                    // this way reads back without them.
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "RemoteServers", this.Value.Devices);
                }
            }
        }
    }
}
