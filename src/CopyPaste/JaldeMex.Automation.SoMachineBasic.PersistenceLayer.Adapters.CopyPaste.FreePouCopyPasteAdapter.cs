namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.CopyPaste
{
    #region Usings.

    using System.Xml;
    using Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste;
    using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou;
    using Helpers;

    #endregion

    /// <summary>
    /// Maps clipboard content that holds free program units. The "FreePous" list is handled here,
    /// and all other elements go to the shared copy-paste reader and writer.
    /// </summary>
    internal class FreePouCopyPasteAdapter : SerializerAdapterBase<FreePouCopyPaste>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FreePouCopyPasteAdapter"/> class.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="managementLevelService">The management level service.</param>
        /// <param name="version">The version.</param>
        /// <param name="isMetadata">if set to <c>true</c> [is metadata].</param>
        public FreePouCopyPasteAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Derived classes need to override this method in order to implement serialization.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader" /> to which the object is serialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            FreePouCopyPaste value = new FreePouCopyPaste();
            // An empty element is consumed with one Read, and FreePous stays empty.
            if (!reader.IsEmptyElement)
            {
                var objectName = reader.Name;
                // Reading stops at the matching end tag, or at the end of the stream if the input
                // is cut short.
                while (!reader.EOF && !(reader.Name == objectName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        var elementName = reader.Name;

                        switch (elementName)
                        {
                            case "FreePous":
                                // Items are added to the existing FreePous collection as FreePou,
                                // so the collection must already exist.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, value.FreePous, typeof(FreePou));
                                break;

                            default:
                                // The shared copy-paste reader must consume each element it is
                                // given, or this loop does not advance.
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
                // A null Value writes nothing. Otherwise the shared fields are written first and
                // then the list.
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "FreePous", Value.FreePous);
            }
        }
    }
}
