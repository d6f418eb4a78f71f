/*
 * Serializes an McTouchProbePto function block to XML and back. It carries two parameters of its
 * own, FirstPosition and LastPosition, alongside the base fields shared by these function blocks.
 * ReadXml loops over the child nodes of the current element, assigns the two named parameters and
 * passes anything else to MotherClassAdapterServices, then stores a new instance in Value.
 * WriteXml writes the base fields first and then the two parameters, using the same element names
 * that ReadXml matches.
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
    ///     Class for McTouchProbePtoAdapter
    /// </summary>
    internal class McTouchProbePtoAdapter : SerializerAdapterBase<McTouchProbePto>
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="McTouchProbePtoAdapter"/> class.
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
        public McTouchProbePtoAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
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
            // The instance is created before anything is read, so a self-closing element still
            // yields an object rather than null.
            var instance = new McTouchProbePto();

            if (!reader.IsEmptyElement)
            {
                // Remembering the start tag's name lets the loop find the closing tag of this
                // element. After the break the reader stays positioned on that closing tag.
                var elementName = reader.Name;
                while (!reader.EOF)
                {
                    // Both the name and the node type must match; the wrapper's start tag has the
                    // same name but is an Element, so it does not end the loop.
                    if ((reader.Name == elementName) && (reader.NodeType == System.Xml.XmlNodeType.EndElement))
                    {
                        break;
                    }

                    if (reader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "FirstPosition":
                                // The existing FirstPosition is handed to the helper. An object of
                                // an unexpected type comes back null through the as cast.
                                instance.FirstPosition = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, instance.FirstPosition) as FbParameterElementBase<System.Int32>;
                                break;
                            case "LastPosition":
                                // LastPosition is read the same way as FirstPosition. Each
                                // parameter is matched by name, so the two may appear in either
                                // order.
                                instance.LastPosition = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, instance.LastPosition) as FbParameterElementBase<System.Int32>;
                                break;

                            default:
                                // Any other element is treated as a base field and read by the
                                // shared function block reader into the same instance.
                                MotherClassAdapterServices.PtoFunctionBlockBaseXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, instance);
                                break;
                        }
                    }
                    else
                    {
                        // Advances past a node that is not an element, such as whitespace or a
                        // comment.
                        reader.Read();
                    }
                }
            }
            else
            {
                // For an empty element, a single Read is enough to move past it.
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
            // A null Value produces no output, so a round trip of null yields an empty wrapper
            // that reads back as a default instance.
            if (this.Value != null)
            {
                MotherClassAdapterServices.PtoFunctionBlockBaseXmlWriter(writer, this.SerializerProvider, this.ManagementLevelService, this.CurrentVersion, this.IsMetadata, this.Value);

                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "FirstPosition", this.Value.FirstPosition);
                // Both parameters are written even when they are null; what the helper does with a
                // null parameter is up to ReadWriteXmlHelper.
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "LastPosition", this.Value.LastPosition);
            }
        }

        #endregion Methods
    }
}
