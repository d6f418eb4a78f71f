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
    /// Maps clipboard content that holds event program units. The "EventPous" list is handled here,
    /// and the common copy-paste fields are handled by the shared program reader and writer.
    /// </summary>
    internal class EventPouCopyPasteAdapter : SerializerAdapterBase<EventPouCopyPaste>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EventPouCopyPasteAdapter"/> class.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="managementLevelService">The management level service.</param>
        /// <param name="version">The version.</param>
        /// <param name="isMetadata">if set to <c>true</c> [is metadata].</param>
        public EventPouCopyPasteAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Derived classes need to override this method in order to implement serialization.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader" /> to which the object is serialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            EventPouCopyPaste value = new EventPouCopyPaste();
            // A self-closing element is consumed with one Read, which leaves EventPous empty.
            if (!reader.IsEmptyElement)
            {
                var objectName = reader.Name;
                // The loop stops at the end tag that matches the saved start name, or at the end
                // of the stream.
                while (!reader.EOF && !(reader.Name == objectName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        var elementName = reader.Name;

                        switch (elementName)
                        {
                            case "EventPous":
                                // Items are added to the existing EventPous collection and read as
                                // EventPou, so value.EventPous must not be null here.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, value.EventPous, typeof(EventPou));
                                break;

                            default:
                                // Elements other than "EventPous" go to the shared copy-paste
                                // reader, which must consume them.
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
                // The list is written after the shared fields. The reader matches elements by
                // name, so their order does not matter to it.
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "EventPous", Value.EventPous);
            }
        }
    }
}
