namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    /// <summary>
    /// Memory allocation entity adpater
    /// </summary>
    internal class MemoryAllocationEntityAdapter : SerializerAdapterBase<MemoryAllocationEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAllocationEntityAdapter"/> class.
        /// </summary>
        /// <param name="provider">The object serializer provider.</param>
        /// <param name="managementLevelService">The management level service.</param>
        /// <param name="version">The adapter version.</param>
        /// <param name="isMetadata">Is serialized object a metatadata object.</param>
        public MemoryAllocationEntityAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Reads the XML from the specified reader.
        /// </summary>
        /// <param name="reader">An <see cref="XmlReader"/> object.</param>
        public override void ReadXml(XmlReader reader)
        {
            // Allocation and ForcedCount keep the entity's defaults when their elements are
            // absent, which the writer relies on.
            MemoryAllocationEntity value = new MemoryAllocationEntity();

            if (!reader.IsEmptyElement)
            {
                string parentName = reader.Name;

                while (!reader.EOF && !((reader.Name == parentName) && (reader.NodeType == XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Allocation":
                                // The current value is passed as the fallback, so an unreadable
                                // Allocation keeps the default instead of changing it.
                                value.Allocation = ReadWriteXmlHelper.ReadStructObject(reader, value.Allocation);
                                break;

                            case "ForcedCount":
                                value.ForcedCount = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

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

            this.Value = value;
        }

        /// <summary>
        /// Writes the XML from the specified writer.
        /// </summary>
        /// <param name="writer">An <see cref="XmlWriter"/> object.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value != null)
            {
                // FullOfMemory is never written; a reader then leaves Allocation at the entity
                // default, so this round-trips only while that default is FullOfMemory.
                if (this.Value.Allocation != AllocationModeEnum.FullOfMemory)
                {
                    ReadWriteXmlHelper.WriteString(writer, "Allocation", this.Value.Allocation.ToString());
                }

                // Zero is omitted for the same reason: an absent ForcedCount reads back as 0.
                if (this.Value.ForcedCount != 0)
                {
                    ReadWriteXmlHelper.WriteString(writer, "ForcedCount", XmlConvert.ToString(this.Value.ForcedCount));
                }
            }
        }
    }
}
