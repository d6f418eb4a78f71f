using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    /// <summary>
    /// Adapter to serialize/deserialize FO digital i/o scanner
    /// </summary>
    internal class DigitalIoScannerAdapter : SerializerAdapterBase<DigitalIoScanner>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalIoScannerAdapter"/> class.
        /// </summary>
        /// <param name="provider">Type Serializer Provider</param>
        /// <param name="managementLevelService">Management Level Service</param>
        /// <param name="version">Serialized Object Version</param>
        /// <param name="isMetadata">A boolean indicating whether the serialization concerns metadata or payload.</param>
        public DigitalIoScannerAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }
        #endregion

        #region ISerializerAdapter implementation methods

        /// <summary>
        /// Method allowing deserialization of digital i/o scanner type
        /// </summary>
        /// <param name="reader">The reader giving the digital i/o scanner Object Xml content.</param>
        public override void ReadXml(XmlReader reader)
        {
            // Channel and FallbackValue keep their constructor defaults when the XML leaves them
            // out.
            var value = new DigitalIoScanner();

            if (!reader.IsEmptyElement)
            {
                string rootNodeName = reader.Name;
                while (!reader.EOF && (reader.Name != rootNodeName || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Channel":
                                value.Channel = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "FallbackValue":
                                // A missing or unreadable value falls back to 0, the same default
                                // that the writer leaves out.
                                value.FallbackValue = ReadWriteXmlHelper.ReadInteger16(reader, 0);
                                break;
                            default:
                                // Any other element goes to the base PLC object reader.
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value);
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

            Value = value;
        }

        /// <summary>
        /// Method allowing serialization of digital i/o scanner type
        /// </summary>
        /// <param name="writer">The writer which will receive the digital i/o scanner Object Xml content.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // ReSharper disable once InvertIf
            if (this.Value != null)
            {
                MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, this.SerializerProvider, this.ManagementLevelService, this.CurrentVersion, this.IsMetadata, this.Value, false);

                // Channel and FallbackValue are written only for payload and are never part of
                // metadata output.
                if (this.IsMetadata == false)
                {
                    if (this.Value.FallbackValue != 0)
                    {
                        // FallbackValue is saved only when the value differs from 0.  (default value)
                        ReadWriteXmlHelper.WriteInteger(writer, "FallbackValue", this.Value.FallbackValue);
                    }

                    // An empty Channel is not written, and because the comparison is with "" a
                    // null Channel is still passed to WriteString.
                    if (this.Value.Channel != "")
                    {
                        ReadWriteXmlHelper.WriteString(writer, "Channel", this.Value.Channel);
                    }
                }
            }
        }
        #endregion  // ISerializerAdapter implementation methods
    }
}
