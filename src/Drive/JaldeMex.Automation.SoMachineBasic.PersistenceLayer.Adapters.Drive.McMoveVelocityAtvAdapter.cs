namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Drive
{
    #region Usings.

    using System.Xml;
    using Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive;
    using Helpers;

    #endregion

    /// <summary>
    /// Maps a McMoveVelocityAtv drive block to and from XML. Only "Vel" is handled here, and all
    /// other elements go to the shared drive block reader and writer.
    /// </summary>
    internal class McMoveVelocityAtvAdapter : SerializerAdapterBase<McMoveVelocityAtv>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="McMoveVelocityAtvAdapter"/> class.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="managementLevelService">The management level service.</param>
        /// <param name="version">The version.</param>
        /// <param name="isMetadata">if set to <c>true</c> [is metadata].</param>
        public McMoveVelocityAtvAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Derived classes need to override this method in order to implement serialization.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader"/> to which the object is serialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            McMoveVelocityAtv value = new McMoveVelocityAtv();
            // A self-closing element is consumed with one Read, and the block keeps its defaults.
            if (!reader.IsEmptyElement)
            {
                var objectName = reader.Name;
                // Reading stops at the end tag that matches the saved start name, or at the end of
                // the stream if the XML is cut short.
                while (!reader.EOF && !(reader.Name == objectName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        var elementName = reader.Name;

                        switch (elementName)
                        {
                            case "Vel":
                                // A Vel of any type other than FbParameterElementBase<short>
                                // becomes null through the "as" cast and does not throw.
                                value.Vel = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.Vel) as JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.FbParameterElementBase<short>;
                                break;

                            default:
                                // The shared reader is also responsible for moving past any
                                // unknown element. Without that, this loop would never end.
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
                MotherClassAdapterServices.DriveFunctionBlockBaseXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
                // "Vel" is written after the shared fields. Nothing is written at all when Value
                // is null.
                ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Vel", Value.Vel);
            }
        }
    }
}
