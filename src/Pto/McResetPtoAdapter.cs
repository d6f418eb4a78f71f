namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Pto
{
    #region Using directives

    using System;

    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    #endregion Using directives

    /// <summary>
    ///     Class for McResetPtoAdapter
    /// </summary>
    internal class McResetPtoAdapter : SerializerAdapterBase<McResetPto>
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="McResetPtoAdapter"/> class.
        /// </summary>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="managementLevelService">
        /// <param name="version">
        /// The version to serialize/deserialize to/from.
        /// </param>param>
        /// <param name="isMetadata">
        /// A bool to specify whether or not the object to ReadWrite is metadata.
        /// </param>
        public McResetPtoAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        ///     Reads the XML.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            // McResetPto has no fields of its own here, so every child element goes to the shared
            // PTO base reader.
            var instance = new McResetPto();

            // An empty element is passed over with a single Read, leaving a default McResetPto.
            if (!reader.IsEmptyElement)
            {
                var elementName = reader.Name;
                while (!reader.EOF)
                {
                    // Stops on this element's end tag without consuming it, so the caller sees the
                    // same position as with the other adapters.
                    if ((reader.Name == elementName) && (reader.NodeType == System.Xml.XmlNodeType.EndElement))
                    {
                        break;
                    }

                    if (reader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // A switch with only a default is kept so it has the same shape as the
                            // sibling adapters; a field of its own would be a new case above this
                            // one.
                            default:
                                MotherClassAdapterServices.PtoFunctionBlockBaseXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, instance);
                                break;
                        }
                    }
                    else
                    {
                        // Non-element nodes such as whitespace are skipped so the loop always
                        // makes progress.
                        reader.Read();
                    }
                }
            }
            else
            {
                reader.Read();
            }

            this.Value = instance;
        }

        /// <summary>
        ///     Writes the XML.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            // A null Value writes nothing, so a later read gives a default instance rather than
            // null.
            if (this.Value != null)
            {
                MotherClassAdapterServices.PtoFunctionBlockBaseXmlWriter(writer, this.SerializerProvider, this.ManagementLevelService, this.CurrentVersion, this.IsMetadata, this.Value);
            }
        }

        #endregion Methods
    }
}
