/*
 * Converts a MastTaskConfiguration to and from XML child elements that hold the period-scan flag
 * and the scan period. ReadXml builds a new object from the reader and stores it in Value, and
 * WriteXml emits the current Value. A read therefore replaces any earlier Value instead of merging
 * into it.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;

    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.Program;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    /// <summary>
    /// Mast tasl configuration adapter
    /// </summary>
    internal class MastTaskConfigurationAdapter : SerializerAdapterBase<MastTaskConfiguration>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MastTaskConfigurationAdapter"/> class.
        /// </summary>
        /// <param name="provider">The object serializer provider.</param>
        /// <param name="managementLevelService">The management level service.</param>
        /// <param name="version">The adapter version.</param>
        /// <param name="isMetadata">Is serialized object a metatadata object.</param>
        public MastTaskConfigurationAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Reads the XML.
        /// </summary>
        /// <param name="reader">The XML reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            MastTaskConfiguration value = new MastTaskConfiguration();

            // An empty element such as <X/> has no children and no end tag, so the loop is skipped
            // and Read steps past it, and the object keeps its constructor defaults.
            if (!reader.IsEmptyElement)
            {
                string parentName = reader.Name;

                // Stops on the end tag of the element it started on and leaves the reader there,
                // not after it. Each branch must advance the reader, or this loop never ends.
                while (!reader.EOF && !((reader.Name == parentName) && (reader.NodeType == XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "UsePeriodScanMode":
                                value.UsePeriodScanMode = ReadWriteXmlHelper.ReadBoolean(reader, false); 
                                break;

                            case "PeriodScan":
                                value.PeriodScan = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            default:
                                // Unknown elements are entered one node at a time rather than
                                // skipped whole, so their child elements also reach this switch.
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

            this.Value = value;
        }

        /// <summary>
        /// Writes the XML.
        /// </summary>
        /// <param name="writer">The XML writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // A null Value writes nothing. Otherwise both elements are always written, in this
            // order.
            if (this.Value != null)
            {
                ReadWriteXmlHelper.WriteBoolean(writer, "UsePeriodScanMode", this.Value.UsePeriodScanMode);
                ReadWriteXmlHelper.WriteInteger(writer, "PeriodScan", this.Value.PeriodScan);
            }
        }
    }
}
