namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
    
    /// <summary>
    /// Type adapter for HardwareConfiguration
    /// </summary>
    internal class HardwareConfigurationAdapter : SerializerAdapterBase<JaldeMex.Automation.SoMachineBasic.Entities.HardwareConfiguration>
    {
        /// <summary> Initializes a new instance of the <see cref="HardwareConfigurationAdapter" /> class.</summary>
        /// <param name="provider">Serializer provider</param>
        /// <param name="managementLevelService">Management level service</param>
        /// <param name="version">The current version</param>
        /// <param name="isMetadata">Value mentioning if metadata should be serialized or not</param>
        public HardwareConfigurationAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Reads the specified XML and generates a <see cref="Entities.HardwareConfiguration"/> object for the stream.
        /// </summary>
        /// <param name="reader">The System.Xml.XmlReader stream from which the System.Xml.Serialization.XmlSerializer containing the object is deserialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            // In quick load the existing Value is filled in place, so a Plc element that is absent
            // keeps the loaded Plc. Otherwise a new configuration is built.
            JaldeMex.Automation.SoMachineBasic.Entities.HardwareConfiguration item =
                IsQuickLoad ? this.Value : new JaldeMex.Automation.SoMachineBasic.Entities.HardwareConfiguration();
            if (!reader.IsEmptyElement)
            {
                // The opening element name marks where this configuration ends, so a nested Plc
                // end tag does not stop the loop.
                string endNode = reader.Name; 
                while (!reader.EOF && !(reader.Name == endNode && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                       {
                           case "Plc":
                               // In quick load the custom reader is given the existing Plc to
                               // update. A normal load reads a new Plc through the provider.
                               item.Plc = (IsQuickLoad ? Helpers.ReadWriteXmlHelper.ReadObjectCustom(reader, this.SerializerProvider, CurrentVersion, IsMetadata, item.Plc, typeof(JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.PlcEntity)) as JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.PlcEntity : Helpers.ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, CurrentVersion, IsMetadata, item.Plc, typeof(JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.PlcEntity)) as JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.PlcEntity);
                                break;
                            default:  
                                // Unknown elements are skipped, so extra children do not stop the
                                // load.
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
                // A self-closing element is consumed in one Read. In quick load the existing Value
                // is then kept unchanged.
                reader.Read(); 
            }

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
                // Only Plc is written, and nothing at all is written when Value is null.
                Helpers.ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, CurrentVersion, IsMetadata, "Plc", this.Value.Plc);
            }
        }
    }
}
