/*
 * Converts a Configuration entity, made of two collections, to and from XML. ReadXml scans the
 * children of the current element and hands BackgroundLines and ForegroundZones to a collection
 * helper, which fills the lists owned by the new entity; the entity is then stored in Value.
 * WriteXml writes both collections from Value under the same names. The provider, version and
 * metadata flag are passed on so that each item is handled with the same context.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
    using Helpers;

    internal class ConfigurationAdapter : SerializerAdapterBase<Configuration>
    {
        public ConfigurationAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var configuration = new Configuration();

            if (!reader.IsEmptyElement)
            {
                var currentName = reader.Name;
                // Runs until the reader sits on the closing tag named like the wrapper. That tag
                // is not consumed here.
                while ((reader.Name != currentName) || (reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "BackgroundLines":
                                // Items are added into the existing BackgroundLines collection
                                // rather than assigned to it. typeof(BackgroundLine) tells the
                                // helper which item type to read.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, configuration.BackgroundLines, typeof(BackgroundLine));
                                break;

                            case "ForegroundZones":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, configuration.ForegroundZones, typeof(ForegroundZone));
                                break;

                            default:
                                // Unknown elements are entered node by node, so their children are
                                // walked through rather than skipped as a block.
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

            this.Value = configuration;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value != null)
            {
                // Both collections are written in this order. Reading matches them by name, so
                // this order is not required when loading.
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "BackgroundLines", this.Value.BackgroundLines);
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "ForegroundZones", this.Value.ForegroundZones);
            }
        }
    }
}
