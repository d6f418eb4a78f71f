namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.CopyPaste
{
    #region Usings.

    using System.Xml;
    using Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste;
    using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;
    using Helpers;

    #endregion

    /// <summary>
    /// Maps clipboard content that holds IL or ladder program units under the element "Pous". All
    /// other elements go to the shared copy-paste reader and writer.
    /// </summary>
    internal class MastIlLadderPouCopyPasteAdapter : SerializerAdapterBase<MastIlLadderPouCopyPaste>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MastIlLadderPouCopyPasteAdapter"/> class.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="managementLevelService">The management level service.</param>
        /// <param name="version">The version.</param>
        /// <param name="isMetadata">if set to <c>true</c> [is metadata].</param>
        public MastIlLadderPouCopyPasteAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Derived classes need to override this method in order to implement serialization.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader" /> to which the object is serialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            MastIlLadderPouCopyPaste value = new MastIlLadderPouCopyPaste();
            // A self-closing element is passed over with one Read, and Pous stays empty.
            if (!reader.IsEmptyElement)
            {
                var objectName = reader.Name;
                // The loop ends at the end tag named like the start element, or at the end of the
                // stream.
                while (!reader.EOF && !(reader.Name == objectName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        var elementName = reader.Name;

                        switch (elementName)
                        {
                            case "Pous":
                                // Items are read as IlLadderPou and added to the existing Pous
                                // collection, which must not be null.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, value.Pous, typeof(IlLadderPou));
                                break;

                            default:
                                // Unrecognised elements go to the shared reader, which has to move
                                // past them.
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
                // The element name "Pous" must match the case label in ReadXml, or the list will
                // not load back.
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Pous", Value.Pous);
            }
        }
    }
}
