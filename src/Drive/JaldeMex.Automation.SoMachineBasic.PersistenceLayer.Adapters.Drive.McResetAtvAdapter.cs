namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Drive
{
    #region Usings.

    using System.Xml;
    using Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive;

    #endregion

    /// <summary>
    /// Maps a McResetAtv drive block to and from XML. All of its content is handled by the shared
    /// drive block reader and writer.
    /// </summary>
    internal class McResetAtvAdapter : SerializerAdapterBase<McResetAtv>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="McResetAtvAdapter"/> class.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="managementLevelService">The management level service.</param>
        /// <param name="version">The version.</param>
        /// <param name="isMetadata">if set to <c>true</c> [is metadata].</param>
        public McResetAtvAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Derived classes need to override this method in order to implement serialization.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader"/> to which the object is serialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            McResetAtv value = new McResetAtv();
            // A self-closing element is passed over with one Read, and the block stays at its
            // defaults.
            if (!reader.IsEmptyElement)
            {
                var objectName = reader.Name;
                // The loop ends at the end tag that carries the saved start element name, or at
                // the end of the stream.
                while (!reader.EOF && !(reader.Name == objectName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        var elementName = reader.Name;

                        switch (elementName)
                        {
                            default:
                                // Each element goes to the shared reader, which must consume it so
                                // that this loop moves on.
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
                // Only the shared fields are written, and nothing is written for a null Value.
                MotherClassAdapterServices.DriveFunctionBlockBaseXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
            }
        }
    }
}
