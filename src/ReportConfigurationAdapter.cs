/*
 * Serializes a ReportConfiguration as a PageSetup object and a SubReportConfigurations collection.
 * Each is handed to ReadWriteXmlHelper with the serializer provider, version and metadata flag, so
 * the nested adapters, such as the one for SubReportConfiguration, apply the same rules. The
 * reader matches children by name and accepts them in either order, even though the writer puts
 * PageSetup first.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities;
    using JaldeMex.Automation.SoMachineBasic.Entities.Report;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    internal class ReportConfigurationAdapter : SerializerAdapterBase<ReportConfiguration>
    {
        public ReportConfigurationAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var obj = new ReportConfiguration();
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
                            case "SubReportConfigurations":
                                // Read items go into the collection obj already holds; the call's
                                // result is not assigned anywhere.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, obj.SubReportConfigurations, typeof(SubReportConfiguration));
                                break;
                            case "PageSetup":
                                // The current PageSetup is given as the starting object, and a
                                // result of an unexpected type becomes null through the as-cast.
                                obj.PageSetup = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, obj.PageSetup, typeof(PageSetup)) as PageSetup;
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
                // An empty element gives a ReportConfiguration with only its constructor defaults.
                reader.Read();
            }
            this.Value = obj;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // With no Value, neither child is written.
            if (this.Value == null)
            {
                return;
            }
            ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "PageSetup", this.Value.PageSetup);
            ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "SubReportConfigurations", this.Value.SubReportConfigurations);
        }
    }
}
