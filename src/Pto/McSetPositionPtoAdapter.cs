/*
 * Reads and writes an McSetPositionPto function block as XML, with Position as its only parameter
 * of its own. ReadXml walks the children of the current element, fills Position itself and sends
 * every other element to the shared function block reader, then stores the result in Value.
 * WriteXml writes the shared fields through MotherClassAdapterServices and then the Position
 * element. The management level service reaches only the shared writer; the read path never
 * receives it.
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
    ///     Class for McSetPositionPtoAdapter
    /// </summary>
    internal class McSetPositionPtoAdapter : SerializerAdapterBase<McSetPositionPto>
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="McSetPositionPtoAdapter"/> class.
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
        public McSetPositionPtoAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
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
            // Each read starts from a new McSetPositionPto, so values missing from the XML stay at
            // the defaults of the new object.
            var instance = new McSetPositionPto();

            // IsEmptyElement is true only for a self-closing tag, which has no children to walk.
            if (!reader.IsEmptyElement)
            {
                var elementName = reader.Name;
                while (!reader.EOF)
                {
                    // The loop ends at the first end tag that carries the wrapper's name, or at
                    // the end of the stream. That end tag is not consumed here.
                    if ((reader.Name == elementName) && (reader.NodeType == System.Xml.XmlNodeType.EndElement))
                    {
                        break;
                    }

                    if (reader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Position":
                                // The cast with as gives null when the helper returns something
                                // other than an Int32 parameter element, so Position can come back
                                // null.
                                instance.Position = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, instance.Position) as FbParameterElementBase<System.Int32>;
                                break;

                            default:
                                // Unmatched elements, including the wrapper start tag on the first
                                // pass when the reader begins there, are left to the shared reader
                                // to fill the base fields.
                                MotherClassAdapterServices.PtoFunctionBlockBaseXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, instance);
                                break;
                        }
                    }
                    else
                    {
                        // Only non-element nodes take this branch; one Read per pass moves through
                        // them.
                        reader.Read();
                    }
                }
            }
            else
            {
                // A self-closing tag is passed over with a single Read, and Value is set to an
                // untouched instance.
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
            // When Value is null, WriteXml emits nothing.
            if (this.Value != null)
            {
                MotherClassAdapterServices.PtoFunctionBlockBaseXmlWriter(writer, this.SerializerProvider, this.ManagementLevelService, this.CurrentVersion, this.IsMetadata, this.Value);

                // Position uses the element name that ReadXml matches in its switch, so the two
                // must change together.
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Position", this.Value.Position);
            }
        }

        #endregion Methods
    }
}
