/*
 * Converts a serial-line I/O scanner device, including its three child collections, between entity
 * and XML. ReadXml maps scalar elements to properties. For InitRequests, Channels and
 * ModulesExtensionObject, it clears the entity's collection and lets the collection helper fill it
 * with items of the given type, passing on the provider, version and metadata flag. WriteXml
 * mirrors this: scalars only outside metadata mode, Name always, and each collection only when it
 * has items.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Xml;

    internal class SerialLineIoScannerDeviceEntityAdapter : SerializerAdapterBase<SerialLineIoScannerDeviceEntity>
    {
        #region Constructor

        public SerialLineIoScannerDeviceEntityAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region Public methods

        public override void ReadXml(XmlReader reader)
        {
            // The constructor receives null, the default of a reference type. The collections used
            // below are taken from the entity's own properties.
            var serialLineIoscannerDevice = new SerialLineIoScannerDeviceEntity(default(ObservableCollection<JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities.ModuleExtensionObject>));

            // A self-closing element yields an entity with only constructor values, including
            // whatever its collections start with.
            if (!reader.IsEmptyElement)
            {
                // Read until the end element
                string rootElementName = reader.Name;
                // The loop stops on the root's closing tag without consuming it. Every case must
                // advance the reader so the loop makes progress.
                while (!reader.EOF && !(reader.Name == rootElementName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "DeviceId":
                                serialLineIoscannerDevice.DeviceId = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "Name":
                                serialLineIoscannerDevice.Name = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Address":
                                serialLineIoscannerDevice.Address = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "DeviceGeneralType":
                                // Drive is the fallback handed to the helper for this enum.
                                serialLineIoscannerDevice.DeviceGeneralType = ReadWriteXmlHelper.ReadEnum<IoScannerDeviceType>(reader, IoScannerDeviceType.Drive);
                                break;
                            case "DeviceTypeName":
                                serialLineIoscannerDevice.DeviceTypeName = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "DeviceTypeId":
                                serialLineIoscannerDevice.DeviceTypeId = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "SlaveAddress":
                                serialLineIoscannerDevice.SlaveAddress = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "ResponseTime":
                                serialLineIoscannerDevice.ResponseTime = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "ResetVariable":
                                serialLineIoscannerDevice.ResetVariable = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "InitRequests":
                                // Clearing first makes the collection hold only items from this
                                // element, so a repeated InitRequests element replaces the earlier
                                // items rather than adding to them. Channels and
                                // ModulesExtensionObject below work the same way.
                                serialLineIoscannerDevice.InitRequests.Clear();
                                // The same SerializerProvider, CurrentVersion and IsMetadata are
                                // handed down, so items are read under the same version and mode
                                // as the device.
                                ReadWriteXmlHelper.ReadObjectCollection<SerialLineIoScannerInitRequestEntity>(reader, SerializerProvider, CurrentVersion, IsMetadata, serialLineIoscannerDevice.InitRequests, typeof(SerialLineIoScannerInitRequestEntity));
                                break;
                            case "Channels":
                                serialLineIoscannerDevice.Channels.Clear();
                                ReadWriteXmlHelper.ReadObjectCollection<SerialLineIoScannerChannelEntity>(reader, SerializerProvider, CurrentVersion, IsMetadata, serialLineIoscannerDevice.Channels, typeof(SerialLineIoScannerChannelEntity));
                                break;
                            case "ModulesExtensionObject":
                                serialLineIoscannerDevice.ModulesExtensionObject.Clear();
                                // The module extension type is spelled out in full because its
                                // DeviceEntities namespace is not imported.
                                ReadWriteXmlHelper.ReadObjectCollection<JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities.ModuleExtensionObject>(reader, SerializerProvider, CurrentVersion, IsMetadata, serialLineIoscannerDevice.ModulesExtensionObject, typeof(JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities.ModuleExtensionObject));
                                break;

                            default:
                                // A single Read steps one node, so children of an unknown element
                                // are then matched by this same switch.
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

            // Value is set on every path, so each read publishes a new device entity.
            Value = serialLineIoscannerDevice;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // In metadata mode the identity, addressing and timing fields are dropped. Name
                // and any non-empty collections are still written.
                if (!IsMetadata)
                {
                    ReadWriteXmlHelper.WriteInteger(writer, "DeviceId", Value.DeviceId);
                    ReadWriteXmlHelper.WriteString(writer, "Address", Value.Address);
                    ReadWriteXmlHelper.WriteEnum(writer, "DeviceGeneralType", Value.DeviceGeneralType);
                    ReadWriteXmlHelper.WriteString(writer, "DeviceTypeName", Value.DeviceTypeName);
                    ReadWriteXmlHelper.WriteInteger(writer, "DeviceTypeId", Value.DeviceTypeId);
                    ReadWriteXmlHelper.WriteString(writer, "SlaveAddress", Value.SlaveAddress);
                    ReadWriteXmlHelper.WriteString(writer, "ResponseTime", Value.ResponseTime);
                    ReadWriteXmlHelper.WriteString(writer, "ResetVariable", Value.ResetVariable);
                }
                // Name is written in both modes. Unlike channels, devices have no Comment element.
                ReadWriteXmlHelper.WriteString(writer, "Name", Value.Name);
                // Empty collections produce no element, so on reading the collection is never
                // cleared and keeps whatever the constructed entity holds.
                if (Value.InitRequests.Any())
                {
                    // IsMetadata is passed on so the items are written in the same mode as the
                    // device.
                    ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "InitRequests", Value.InitRequests);
                }
                if (Value.Channels.Any())
                {
                    ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Channels", Value.Channels);
                }
                if (Value.ModulesExtensionObject.Any())
                {
                    ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "ModulesExtensionObject", Value.ModulesExtensionObject);
                }
            }
        }

        #endregion
    }
}
