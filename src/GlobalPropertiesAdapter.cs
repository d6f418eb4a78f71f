/*
 * Serializes project-wide properties: nested information, protection, remote-address, modem and
 * download-settings objects, a Modbus flag and a unit identifier. ReadXml fills a new object from
 * whichever child elements are present, matched by name in any order, and delegates nested objects
 * to the serializer provider. WriteXml always writes the first six nested objects. It gates the
 * rest on the metadata flag and on the current version, compared with project versions that the
 * management level service returns for named levels. Non-metadata output contains every element,
 * while metadata output for some versions leaves elements out, and a later read then keeps the
 * constructor's values for them.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
    
    /// <summary>
    /// Type adapter for GlobalProperties
    /// </summary>
    internal class GlobalPropertiesAdapter : SerializerAdapterBase<GlobalProperties>
    {
        /// <summary> Initializes a new instance of the <see cref="GlobalPropertiesAdapter" /> class.</summary>
        /// <param name="provider">Serializer provider</param>
        /// <param name="managementLevelService">Management level service</param>
        /// <param name="version">The current version</param>
        /// <param name="isMetadata">Value mentioning if metadata should be serialized or not</param>
        public GlobalPropertiesAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Reads the specified XML and generates a <see cref="GlobalProperties"/> object for the stream.
        /// </summary>
        /// <param name="reader">The System.Xml.XmlReader stream from which the System.Xml.Serialization.XmlSerializer containing the object is deserialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            // A new object per read means elements left out by WriteXml's version or metadata
            // rules come back as the constructor's values, not as earlier state.
            GlobalProperties item = new GlobalProperties(false);

            // An empty wrapper is stepped over with one Read and yields the freshly constructed
            // object.
            if (!reader.IsEmptyElement)
            {
                string endNode = reader.Name; 
                // Runs until the wrapper's own end tag or end of input; that end tag is left for
                // the caller.
                while (!reader.EOF && !(reader.Name == endNode && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Matching is by name, so the differing order in WriteXml, where
                        // DownloadSettings comes last, does not affect reading.
                        switch (reader.Name)
                        {
                           case "UserInformations":
                                // Each nested object is read through the provider with this
                                // adapter's version and metadata flag; the as cast yields null if
                                // the helper returns a different type.
                                item.UserInformations = Helpers.ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, CurrentVersion, IsMetadata, item.UserInformations, typeof(UserInformations)) as UserInformations;
                                break;
                           case "CompanyInformations":
                                item.CompanyInformations = Helpers.ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, CurrentVersion, IsMetadata, item.CompanyInformations, typeof(CompanyInformations)) as CompanyInformations;
                                break;
                           case "ProjectInformations":
                                item.ProjectInformations = Helpers.ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, CurrentVersion, IsMetadata, item.ProjectInformations, typeof(ProjectInformations)) as ProjectInformations;
                                break;
                           case "ProjectProtection":
                                item.ProjectProtection = Helpers.ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, CurrentVersion, IsMetadata, item.ProjectProtection, typeof(ProjectProtection)) as ProjectProtection;
                                break;
                           case "ApplicationProtection":
                                item.ApplicationProtection = Helpers.ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, CurrentVersion, IsMetadata, item.ApplicationProtection, typeof(ApplicationProtection)) as ApplicationProtection;
                                break;
                           case "RemoteIpAddresses":
                                item.RemoteIpAddresses = Helpers.ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, CurrentVersion, IsMetadata, item.RemoteIpAddresses, typeof(RemoteAddresses)) as RemoteAddresses;
                                break;
                           case "ModemConfigurations":
                                item.ModemConfigurations = Helpers.ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, CurrentVersion, IsMetadata, item.ModemConfigurations, typeof(ModemConfigurations)) as ModemConfigurations;
                                break;
                           case "DownloadSettings":
                                // Read at any version, even though WriteXml emits it in metadata
                                // output only at or above the MLv2109 project version.
                                item.DownloadSettings = Helpers.ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, CurrentVersion, IsMetadata, item.DownloadSettings, typeof(JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties.DownloadSettings)) as JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties.DownloadSettings;
                                break;
                           case "KeepModbusParameters":
                                // Accepted regardless of version, while the writer leaves it and
                                // ModemConfigurations out of metadata output at or below the
                                // MLv500 project version.
                                item.KeepModbusParameters = Helpers.ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                           case "UnitId":
                                // Present only in non-metadata output, so reading metadata leaves
                                // UnitId as the constructor set it.
                                item.UnitId = Helpers.ReadWriteXmlHelper.ReadString(reader);
                                break;
                            default:  
                                // Unknown elements advance one node so the loop keeps moving.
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

            // Set after both branches, so Value is always a GlobalProperties instance after a
            // read.
            this.Value = item;
        }

        /// <summary>
        /// Writes the specified XML.
        /// </summary>
        /// <param name="writer">The System.Xml.XmlWriter stream to which the System.Xml.Serialization.XmlSerializer serializes the object instance.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // Write property[s]
            if (this.Value != null)
            {
                // These six nested objects are written whenever Value is non-null, with no version
                // or metadata condition.
                Helpers.ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, CurrentVersion, IsMetadata, "UserInformations", this.Value.UserInformations);
                Helpers.ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, CurrentVersion, IsMetadata, "CompanyInformations", this.Value.CompanyInformations);
                Helpers.ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, CurrentVersion, IsMetadata, "ProjectInformations", this.Value.ProjectInformations);
                Helpers.ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, CurrentVersion, IsMetadata, "ProjectProtection", this.Value.ProjectProtection);
                Helpers.ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, CurrentVersion, IsMetadata, "ApplicationProtection", this.Value.ApplicationProtection);
                Helpers.ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, CurrentVersion, IsMetadata, "RemoteIpAddresses", this.Value.RemoteIpAddresses);

                // True for all non-metadata output; for metadata the comparison is strict, so
                // output at exactly the MLv500 project version omits both elements, and output at
                // any later version includes them.
                if ((!IsMetadata) || (IsMetadata && CurrentVersion > this.ManagementLevelService.GetProjectVersion(JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel.ManagementLevel.MLv500)))
                {
                    ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, CurrentVersion, IsMetadata, "ModemConfigurations", this.Value.ModemConfigurations);
                    ReadWriteXmlHelper.WriteBoolean(writer, "KeepModbusParameters", this.Value.KeepModbusParameters);
                }

                // UnitId is written only in non-metadata output, at any version.
                if (!IsMetadata)
                {
                    ReadWriteXmlHelper.WriteString(writer, "UnitId", this.Value.UnitId);
                }

                // Uses >= rather than >, so metadata written at exactly the MLv2109 project
                // version does include DownloadSettings, unlike the strict test for the modem
                // block above.
                if ((!IsMetadata) || (IsMetadata && CurrentVersion >= this.ManagementLevelService.GetProjectVersion(JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel.ManagementLevel.MLv2109)))
                {
                    Helpers.ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, CurrentVersion, IsMetadata, "DownloadSettings", this.Value.DownloadSettings);
                }
            }
        }
    }
}
