/*
 * Converts an McReadStsPto function block to and from XML. ReadXml builds a new instance from the
 * reader and stores it in Value, and WriteXml writes out the content of Value. In both directions
 * the shared block fields go to MotherClassAdapterServices, and only the AxisState parameter is
 * handled here, through ReadWriteXmlHelper. The provider, version and metadata flag held by the
 * base class are passed unchanged to every helper call, so one adapter instance reads and writes a
 * single format version.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Pto
{
    #region Using directives

    using System;

    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    #endregion Using directives

    /// <summary>
    ///     Class for McReadStsPtoAdapter
    /// </summary>
    internal class McReadStsPtoAdapter : SerializerAdapterBase<McReadStsPto>
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="McReadStsPtoAdapter"/> class.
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
        public McReadStsPtoAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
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
            // A new instance is built on every call, so an earlier Value is replaced rather than
            // merged into, and any field with no matching element keeps its initial value.
            var instance = new McReadStsPto();

            if (!reader.IsEmptyElement)
            {
                // The wrapper's name is kept so the loop can stop on its matching end tag. The
                // loop leaves the reader on that end tag without reading past it.
                var elementName = reader.Name;
                while (!reader.EOF)
                {
                    if ((reader.Name == elementName) && (reader.NodeType == System.Xml.XmlNodeType.EndElement))
                    {
                        break;
                    }

                    if (reader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "AxisState":
                                // The current AxisState is passed in and the result is cast with
                                // as, so a returned object of another type leaves AxisState null.
                                instance.AxisState = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, instance.AxisState) as FbParameterElementBase<AxisState>;
                                break;

                            default:
                                // Every element not named AxisState goes to the shared function
                                // block reader, which fills the base fields of instance. When the
                                // reader starts on the wrapper start tag, that tag also lands here
                                // on the first pass.
                                MotherClassAdapterServices.PtoFunctionBlockBaseXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, instance);
                                break;
                        }
                    }
                    else
                    {
                        // Text, whitespace and other non-element nodes are stepped over one node
                        // per pass.
                        reader.Read();
                    }
                }
            }
            else
            {
                // An empty element has no children and no separate end tag, so one Read moves past
                // it and Value becomes an instance with initial values only.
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
            // A null Value writes nothing at all, not even the AxisState element.
            if (this.Value != null)
            {
                MotherClassAdapterServices.PtoFunctionBlockBaseXmlWriter(writer, this.SerializerProvider, this.ManagementLevelService, this.CurrentVersion, this.IsMetadata, this.Value);

                // This is written after the shared fields, but ReadXml picks elements by name, not
                // by position.
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "AxisState", this.Value.AxisState);
            }
        }

        #endregion Methods
    }
}
