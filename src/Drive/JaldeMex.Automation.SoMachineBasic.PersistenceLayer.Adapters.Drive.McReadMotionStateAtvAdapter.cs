namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Drive
{
    #region Usings.

    using System.Xml;
    using Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive;

    #endregion

    /// <summary>
    /// Maps a McReadMotionStateAtv drive block to and from XML. It has no fields of its own, and
    /// all child elements go to the shared drive block reader.
    /// </summary>
    internal class McReadMotionStateAtvAdapter : SerializerAdapterBase<McReadMotionStateAtv>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="McReadMotionStateAtvAdapter"/> class.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="managementLevelService">The management level service.</param>
        /// <param name="version">The version.</param>
        /// <param name="isMetadata">if set to <c>true</c> [is metadata].</param>
        public McReadMotionStateAtvAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Derived classes need to override this method in order to implement serialization.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader"/> to which the object is serialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            McReadMotionStateAtv value = new McReadMotionStateAtv();
            // A self-closing element is stepped over with one Read, so the default block is kept.
            if (!reader.IsEmptyElement)
            {
                var objectName = reader.Name;
                // A nested element with the same name as this one would end the loop too early
                // when its end tag is reached.
                while (!reader.EOF && !(reader.Name == objectName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        var elementName = reader.Name;

                        switch (elementName)
                        {
                            default:
                                // Every element, known or not, is handed on. The shared reader
                                // must consume it so the loop can move forward.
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
                // Only the shared fields are written, and a null Value writes nothing.
                MotherClassAdapterServices.DriveFunctionBlockBaseXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
            }
        }
    }
}
