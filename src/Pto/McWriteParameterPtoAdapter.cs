/*
 * Handles XML persistence for an McWriteParameterPto function block, whose own parameters are
 * ParameterNumber, typed by PtoParameter, and ParameterValue, an Int32. ReadXml turns the children
 * of the current element into a new object in Value: the two parameters are read here and every
 * other element goes to the shared function block reader. WriteXml writes the shared fields
 * through MotherClassAdapterServices and then both parameters, using the names that ReadXml
 * expects. Both methods take the serializer provider, version and metadata flag from the base
 * class.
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
    ///     Class for McWriteParameterPtoAdapter
    /// </summary>
    internal class McWriteParameterPtoAdapter : SerializerAdapterBase<McWriteParameterPto>
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="McWriteParameterPtoAdapter"/> class.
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
        public McWriteParameterPtoAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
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
            // A new object is created on each call, so nothing from an earlier Value carries over
            // into this read.
            var instance = new McWriteParameterPto();

            // For a non-empty element, its children are walked until its own closing tag is
            // reached.
            if (!reader.IsEmptyElement)
            {
                // The name of the start tag marks where reading stops: the break leaves the reader
                // on the matching end tag.
                var elementName = reader.Name;
                while (!reader.EOF)
                {
                    // Because only the name is compared, a nested closing tag with the same name
                    // as the wrapper would also end the loop.
                    if ((reader.Name == elementName) && (reader.NodeType == System.Xml.XmlNodeType.EndElement))
                    {
                        break;
                    }

                    if (reader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "ParameterNumber":
                                // ParameterNumber is typed as FbParameterElementBase of
                                // PtoParameter, not Int32. The as cast yields null if the helper
                                // returns another type.
                                instance.ParameterNumber = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, instance.ParameterNumber) as FbParameterElementBase<PtoParameter>;
                                break;
                            case "ParameterValue":
                                // ParameterValue is an Int32 parameter; it is cast the same way
                                // and can likewise become null.
                                instance.ParameterValue = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, instance.ParameterValue) as FbParameterElementBase<System.Int32>;
                                break;

                            default:
                                // Other element names are taken as base fields of the block and
                                // read by the shared reader into instance.
                                MotherClassAdapterServices.PtoFunctionBlockBaseXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, instance);
                                break;
                        }
                    }
                    else
                    {
                        // A non-element node is skipped by moving one node forward.
                        reader.Read();
                    }
                }
            }
            else
            {
                // A self-closing wrapper holds no parameters, so a single Read moves past it.
                reader.Read();
            }

            // Value is assigned only after the walk ends, so it is never left half built if a
            // helper throws partway through.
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
            // Nothing is written when Value is null.
            if (this.Value != null)
            {
                MotherClassAdapterServices.PtoFunctionBlockBaseXmlWriter(writer, this.SerializerProvider, this.ManagementLevelService, this.CurrentVersion, this.IsMetadata, this.Value);

                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "ParameterNumber", this.Value.ParameterNumber);
                // ParameterValue follows ParameterNumber on output, but reading does not depend on
                // this order because elements are matched by name.
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "ParameterValue", this.Value.ParameterValue);
            }
        }

        #endregion Methods
    }
}
