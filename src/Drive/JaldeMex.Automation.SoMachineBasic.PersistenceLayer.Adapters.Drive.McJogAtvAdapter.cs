namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Drive
{
    #region Usings.

    using System.Xml;
    using Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive;
    using Helpers;

    #endregion

    /// <summary>
    /// Maps a McJogAtv drive block to and from XML. The shared drive block fields are handled by
    /// the common drive reader and writer, and this adapter adds only the "Vel" parameter.
    /// </summary>
    internal class McJogAtvAdapter : SerializerAdapterBase<McJogAtv>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="McJogAtvAdapter"/> class.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="managementLevelService">The management level service.</param>
        /// <param name="version">The version.</param>
        /// <param name="isMetadata">if set to <c>true</c> [is metadata].</param>
        public McJogAtvAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Derived classes need to override this method in order to implement serialization.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader"/> to which the object is serialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            McJogAtv value = new McJogAtv();
            // An empty element such as <McJogAtv/> has no children and no end tag. A single Read
            // steps past it and leaves a block with default values.
            if (!reader.IsEmptyElement)
            {
                // The name of the start element is kept so the loop can stop at its matching end
                // tag and not at the end of some child.
                var objectName = reader.Name;
                // Each branch must move the reader forward. A branch that leaves the reader in
                // place makes this loop spin forever.
                while (!reader.EOF && !(reader.Name == objectName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        var elementName = reader.Name;

                        switch (elementName)
                        {
                            // The read is given the current Vel, so an existing parameter object
                            // can be filled in. If the result is not an
                            // FbParameterElementBase<short>, the "as" cast stores null.
                            case "Vel":
                                value.Vel = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.Vel) as JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.FbParameterElementBase<short>;
                                break;

                            default:
                                // Any element not named here goes to the shared drive block
                                // reader, which must read past it.
                                MotherClassAdapterServices.DriveFunctionBlockBaseXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, value);
                                break;
                        }
                    }
                    else
                    {
                        // Text, whitespace and end tags of children are stepped over one node at a
                        // time.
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
                // The shared block fields are written before "Vel". The reader matches on element
                // names, so it does not depend on this order.
                MotherClassAdapterServices.DriveFunctionBlockBaseXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Vel", Value.Vel);
            }
        }
    }
}
