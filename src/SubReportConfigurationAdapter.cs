/*
 * Stores a SubReportConfiguration as an Id and two flags, IsActivated and PrintOnlyUsedData, each
 * in its own child element. ReadXml fills a fresh object by element name, and WriteXml writes all
 * three with no version or value checks.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.Report;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    internal class SubReportConfigurationAdapter : SerializerAdapterBase<SubReportConfiguration>
    {
        public SubReportConfigurationAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var obj = new SubReportConfiguration();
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
                            case "IsActivated":
                                obj.IsActivated = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "PrintOnlyUsedData":
                                obj.PrintOnlyUsedData = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "Id":
                                // The Id is read back as a Guid; below, it is written as the
                                // Guid's ToString text.
                                obj.Id = ReadWriteXmlHelper.ReadGuid(reader);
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
                // An empty element leaves Id and both flags at whatever the constructor sets.
                reader.Read();
            }
            this.Value = obj;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // With no Value, no children are written.
            if (this.Value == null)
            {
                return;
            }
            // Guid.ToString gives the hyphenated 32-hex-digit D format, which is what ReadGuid
            // receives when the file is read back.
            ReadWriteXmlHelper.WriteString(writer, "Id", this.Value.Id.ToString());
            // Both flags are written even when false, unlike the flag handling in
            // DedicatedInputAdapter.
            ReadWriteXmlHelper.WriteBoolean(writer, "IsActivated", this.Value.IsActivated);
            ReadWriteXmlHelper.WriteBoolean(writer, "PrintOnlyUsedData", this.Value.PrintOnlyUsedData);
        }
    }
}
