namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Drive
{
    #region Usings.

    using System.Xml;
    using Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive;

    #endregion

    /// <summary>
    /// Maps a McStopAtv drive block to and from XML. Every child element is handled by the shared
    /// drive block reader and writer.
    /// </summary>
    internal class McStopAtvAdapter : SerializerAdapterBase<McStopAtv>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="McStopAtvAdapter"/> class.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="managementLevelService">The management level service.</param>
        /// <param name="version">The version.</param>
        /// <param name="isMetadata">if set to <c>true</c> [is metadata].</param>
        public McStopAtvAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Derived classes need to override this method in order to implement serialization.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader"/> to which the object is serialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            McStopAtv value = new McStopAtv();
            // An empty element is consumed with one Read, and the block keeps its default values.
            if (!reader.IsEmptyElement)
            {
                var objectName = reader.Name;
                // The loop stops at the matching end tag or at the end of the stream.
                while (!reader.EOF && !(reader.Name == objectName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        var elementName = reader.Name;

                        switch (elementName)
                        {
                            default:
                                // The shared reader must advance past each element it gets, or
                                // this loop would repeat on the same node.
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
                // Only the shared drive block fields are written, and a null Value writes nothing.
                MotherClassAdapterServices.DriveFunctionBlockBaseXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
            }
        }
    }
}
