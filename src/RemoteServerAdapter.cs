/*
 * Reads and writes a RemoteServer as XML, choosing between two layouts by a version threshold set
 * at ManagementLevel.V030_0010. ReadXml walks the child elements of the current element into a
 * fresh RemoteServer. It reads nested lists through ReadWriteXmlHelper.ReadObjectCollection with
 * the serializer provider. For older catalogs it then overwrites the device type fields and stores
 * the result in Value. WriteXml emits either the full element set or a legacy pair of Address and
 * UnitId, plus Timeout in both cases. The legacy Address and UnitId it writes are the same
 * elements that ReadXml's legacy branch maps into SlaveAddress and ChannelUnitId.
 */
using System;
using System.Linq;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    /// <summary>
    /// RemoteServerAdapter override Adapter
    /// </summary>
    internal class RemoteServerAdapter : SerializerAdapterBase<RemoteServer>
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">management service</param>
        /// <param name="version">version</param>
        /// <param name="isMetadata">flg ismetadata</param>
        public RemoteServerAdapter(ITypeSerializerProvider provider, 
            IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }
        #endregion

        #region Public methods
        /// <summary>
        /// ReadXml
        /// </summary>
        /// <param name="reader">reader</param>
        public override void ReadXml(XmlReader reader)
        {
            // Any field not found in the XML keeps the value the new object starts with. The
            // object is only published to Value at the end, after the version fix-ups.
            var remoteServer = new RemoteServer(null);
            // An empty element such as <X /> has no children, so the else branch just steps past
            // it and a RemoteServer with no fields read is still produced.
            if (!reader.IsEmptyElement)
            {
                // The wrapper's name is remembered so the loop stops on its own closing tag;
                // reaching end of file also ends the loop so truncated input cannot keep it
                // running.
                var origName = reader.Name;
                while (!(reader.EOF || (reader.Name == origName && reader.NodeType == XmlNodeType.EndElement)))
                {
                    // Text, whitespace and the end tags of children are skipped one node at a time
                    // by the else branch below.
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Address":
                                // In catalogs older than the V030_0010 threshold the Address
                                // element carried the slave address, so it is routed to
                                // SlaveAddress. Newer catalogs have a separate SlaveAddress
                                // element, and Address then holds the address itself.
                                if (this.ManagementLevelService.CurrentCatalogVersion < ManagementLevelService.GetCatalogVersionFromMntLevel(ManagementLevel.V030_0010))
                                {
                                    remoteServer.SlaveAddress = ReadWriteXmlHelper.ReadString(reader);
                                }
                                else
                                {
                                    remoteServer.Address = ReadWriteXmlHelper.ReadString(reader);
                                }

                                break;
                            case "SlaveAddress":
                                remoteServer.SlaveAddress = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "UnitId":
                                // UnitId is the legacy single unit id and seeds both ChannelUnitId
                                // and InitRequestUnitId. Elements are applied in document order,
                                // so a later InitRequestUnitId or ChannelUnitId element overrides
                                // the copy made here.
                                remoteServer.ChannelUnitId = ReadWriteXmlHelper.ReadString(reader);
                                remoteServer.InitRequestUnitId = remoteServer.ChannelUnitId;
                                break;

                            case "Timeout":
                                remoteServer.ResponseTime = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "DeviceId":
                                remoteServer.DeviceId = ReadWriteXmlHelper.ReadInteger(reader);
                                break;

                            case "Name":
                                remoteServer.Name = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "DeviceGeneralType":
                                remoteServer.DeviceGeneralType = ReadWriteXmlHelper.ReadEnum<IoScannerDeviceType>(reader, default(IoScannerDeviceType));
                                break;

                            case "DeviceTypeName":
                                remoteServer.DeviceTypeName = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "DeviceTypeId":
                                remoteServer.DeviceTypeId = ReadWriteXmlHelper.ReadInteger(reader);
                                break;

                            case "ResetVariable":
                                remoteServer.ResetVariable = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "InitRequests":
                                // Clearing first makes the file's list replace whatever the new
                                // object's collection already holds instead of adding to it; the
                                // same is done for Channels and ModulesExtensionObject below. If
                                // the element is absent, the collection is left as the object was
                                // created.
                                remoteServer.InitRequests.Clear();
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, remoteServer.InitRequests, typeof(SerialLineIoScannerInitRequestEntity));
                                break;

                            case "Channels":
                                remoteServer.Channels.Clear();
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, remoteServer.Channels, typeof(SerialLineIoScannerChannelEntity));
                                break;

                            case "ModulesExtensionObject":
                                remoteServer.ModulesExtensionObject.Clear();
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, remoteServer.ModulesExtensionObject, typeof(ModuleExtensionObject));
                                break;

                            case "InitRequestUnitId":
                                remoteServer.InitRequestUnitId = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "ChannelUnitId":
                                remoteServer.ChannelUnitId = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            // An unknown element only has its start tag consumed. The loop then
                            // walks its content node by node, so its child elements are still
                            // matched against the cases above.
                            default:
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

            // For catalogs below the threshold the device type fields are forced to fixed values
            // after reading, overriding anything a matching element supplied. The legacy write
            // path below does not store these fields at all.
            if (ManagementLevelService.CurrentCatalogVersion < ManagementLevelService.GetCatalogVersionFromMntLevel(ManagementLevel.V030_0010))
            {
                remoteServer.DeviceGeneralType = IoScannerDeviceType.Generic;
                remoteServer.DeviceTypeId = 23;
                remoteServer.DeviceTypeName = "Generic Device";
            }

            this.Value = remoteServer;
        }

        /// <summary>
        /// WriteXml
        /// </summary>
        /// <param name="writer">writer</param>
        public override void WriteXml(XmlWriter writer)
        {
            // A null Value writes nothing, not even Timeout.
            if (Value != null)
            {
                // The full layout is chosen when the target version is at or above V030_0010;
                // older targets get only Address, UnitId and Timeout.
                if (CurrentVersion >= ManagementLevelService.GetCatalogVersionFromMntLevel(ManagementLevel.V030_0010))
                {
                    // Metadata output leaves out the device identity and address fields, while
                    // Name, the non-empty collections and both unit ids are still written.
                    if (!IsMetadata)
                    {
                        ReadWriteXmlHelper.WriteInteger(writer, "DeviceId", Value.DeviceId);
                        ReadWriteXmlHelper.WriteString(writer, "Address", Value.Address);
                        ReadWriteXmlHelper.WriteEnum(writer, "DeviceGeneralType", Value.DeviceGeneralType);
                        ReadWriteXmlHelper.WriteString(writer, "DeviceTypeName", Value.DeviceTypeName);
                        ReadWriteXmlHelper.WriteInteger(writer, "DeviceTypeId", Value.DeviceTypeId);
                        ReadWriteXmlHelper.WriteString(writer, "SlaveAddress", Value.SlaveAddress);
                        ReadWriteXmlHelper.WriteString(writer, "ResetVariable", Value.ResetVariable);
                    }

                    ReadWriteXmlHelper.WriteString(writer, "Name", Value.Name);

                    // Empty collections are not written at all. On reading, a missing collection
                    // element leaves the new object's collection untouched, so an empty list
                    // round-trips as whatever the object starts with.
                    if (Value.InitRequests.Any())
                    {
                        ReadWriteXmlHelper.WriteObjectCollection(
                                    writer, SerializerProvider, CurrentVersion, IsMetadata, "InitRequests", Value.InitRequests);
                    }

                    if (Value.Channels.Any())
                    {
                        ReadWriteXmlHelper.WriteObjectCollection(
                                    writer, SerializerProvider, CurrentVersion, IsMetadata, "Channels", Value.Channels);
                    }

                    if (Value.ModulesExtensionObject.Any())
                    {
                        ReadWriteXmlHelper.WriteObjectCollection(
                                    writer, SerializerProvider, CurrentVersion, IsMetadata, "ModulesExtensionObject", Value.ModulesExtensionObject);
                    }

                    ReadWriteXmlHelper.WriteString(writer, "InitRequestUnitId", Value.InitRequestUnitId);
                    ReadWriteXmlHelper.WriteString(writer, "ChannelUnitId", Value.ChannelUnitId);
                }
                else
                {
                    // In the legacy layout SlaveAddress is written under the Address name and
                    // ChannelUnitId under UnitId, matching what ReadXml's legacy branch maps them
                    // back to. Address, Name, InitRequestUnitId and the collections are not stored
                    // in this layout.
                    ReadWriteXmlHelper.WriteString(writer, "Address", Value.SlaveAddress);
                    ReadWriteXmlHelper.WriteString(writer, "UnitId", Value.ChannelUnitId);
                }

                // Timeout holds ResponseTime and is written after the version-specific elements in
                // both layouts.
                ReadWriteXmlHelper.WriteString(writer, "Timeout", Value.ResponseTime);
            }
        }
        #endregion
    }
}
