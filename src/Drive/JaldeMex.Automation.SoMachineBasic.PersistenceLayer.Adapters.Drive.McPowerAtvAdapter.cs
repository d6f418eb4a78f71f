namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Drive
{
    #region Usings.

    using System.Xml;
    using Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive;

    #endregion

    /// <summary>
    /// Maps a McPowerAtv drive block to and from XML. This block has no fields of its own, so every
    /// child element goes to the shared drive block reader.
    /// </summary>
    internal class McPowerAtvAdapter : SerializerAdapterBase<McPowerAtv>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="McPowerAtvAdapter"/> class.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="managementLevelService">The management level service.</param>
        /// <param name="version">The version.</param>
        /// <param name="isMetadata">if set to <c>true</c> [is metadata].</param>
        public McPowerAtvAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Derived classes need to override this method in order to implement serialization.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader"/> to which the object is serialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            McPowerAtv value = new McPowerAtv();
            // For an empty element, one Read moves past it and the new block is stored with
            // default values.
            if (!reader.IsEmptyElement)
            {
                var objectName = reader.Name;
                // The loop ends at the end tag whose name matches the start element, or at the end
                // of the stream.
                while (!reader.EOF && !(reader.Name == objectName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        var elementName = reader.Name;

                        switch (elementName)
                        {
                            default:
                                // The shared drive block reader must advance the reader for every
                                // element it gets, including unknown ones. Otherwise this loop
                                // does not end.
                                MotherClassAdapterServices.DriveFunctionBlockBaseXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, value);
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
        /// When implemented in a derived class, converts an object into its XML representation using a specified <see cref="T:System.Xml.XmlWriter"/>.
        /// </summary>
        /// <param name="writer">The <see cref="T:System.Xml.XmlWriter"/> stream to which the object is serialized.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Only the shared drive block fields are written, and nothing is written when
                // Value is null.
                MotherClassAdapterServices.DriveFunctionBlockBaseXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
            }
        }
    }
}
