namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.CopyPaste
{
    #region Usings

    using System.Xml;
    using Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste;
    using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou;
    using Helpers;

    #endregion

    /// <summary>
    /// Maps clipboard content that holds periodic program units. "PeriodicPous" is handled here,
    /// and other elements go to the shared copy-paste reader and writer.
    /// </summary>
    internal class PeriodicPouCopyPasteAdapter : SerializerAdapterBase<PeriodicPouCopyPaste>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PeriodicPouCopyPasteAdapter"/> class.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="managementLevelService">The management level service.</param>
        /// <param name="version">The version.</param>
        /// <param name="isMetadata">if set to <c>true</c> [is metadata].</param>
        public PeriodicPouCopyPasteAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Derived classes need to override this method in order to implement serialization.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader" /> to which the object is serialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            PeriodicPouCopyPaste value = new PeriodicPouCopyPaste();
            // An empty element is consumed with one Read, and PeriodicPous stays empty.
            if (!reader.IsEmptyElement)
            {
                var objectName = reader.Name;
                // The loop stops at the matching end tag, or at the end of the stream.
                while (!reader.EOF && !(reader.Name == objectName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        var elementName = reader.Name;

                        switch (elementName)
                        {
                            case "PeriodicPous":
                                // Items are read as PeriodicPou and added to the existing
                                // PeriodicPous collection, which must already exist.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, value.PeriodicPous, typeof(PeriodicPou));
                                break;

                            default:
                                // The shared copy-paste reader must consume every element it
                                // receives, so that this loop moves forward.
                                MotherClassAdapterServices.ProgramCopyPasteXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, value);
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
        /// When implemented in a derived class, converts an object into its XML representation using a specified <see cref="T:System.Xml.XmlWriter" />.
        /// </summary>
        /// <param name="writer">The <see cref="T:System.Xml.XmlWriter" /> stream to which the object is serialized.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                MotherClassAdapterServices.ProgramCopyPasteXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
                // The element name must match the "PeriodicPous" case in ReadXml for the list to
                // round-trip.
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "PeriodicPous", Value.PeriodicPous);
            }
        }
    }
}
