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
    ///     Class for McStopPtoAdapter
    /// </summary>
    internal class McStopPtoAdapter : SerializerAdapterBase<McStopPto>
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="McStopPtoAdapter"/> class.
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
        public McStopPtoAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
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
            // Deceleration and JerkRatio keep their constructor defaults when their elements are
            // absent.
            var instance = new McStopPto();

            // A self-closing element has no children and leaves the defaults in place.
            if (!reader.IsEmptyElement)
            {
                var elementName = reader.Name;
                while (!reader.EOF)
                {
                    // The loop exits on the matching end tag without reading it.
                    if ((reader.Name == elementName) && (reader.NodeType == System.Xml.XmlNodeType.EndElement))
                    {
                        break;
                    }

                    if (reader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // Both parameter cases pass in the current object as the target; a
                            // result of another type becomes null.
                            case "Deceleration":
                                instance.Deceleration = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, instance.Deceleration) as FbParameterElementBase<System.Int32>;
                                break;
                            case "JerkRatio":
                                instance.JerkRatio = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, instance.JerkRatio) as FbParameterElementBase<System.Int32>;
                                break;

                            default:
                                // Every other child is read as a shared PTO base field.
                                MotherClassAdapterServices.PtoFunctionBlockBaseXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, instance);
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
            if (this.Value != null)
            {
                MotherClassAdapterServices.PtoFunctionBlockBaseXmlWriter(writer, this.SerializerProvider, this.ManagementLevelService, this.CurrentVersion, this.IsMetadata, this.Value);

                // For a target version older than the ML250 project version, Deceleration.MaxValue
                // is set to int.MaxValue while it is written. The original maximum is restored
                // afterwards, so the live entity keeps its own limit.
                var originalDecelerationMaxValue = this.Value.Deceleration.MaxValue;
                this.Value.Deceleration.MaxValue = (this.CurrentVersion < this.ManagementLevelService.GetProjectVersion(ManagementLevel.ML250)) ? int.MaxValue : this.Value.Deceleration.MaxValue;
                // Deceleration is written after the version adjustment so the file carries the
                // adjusted maximum.
                try
                {
                    ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Deceleration", this.Value.Deceleration);
                }
                finally
                {
                    this.Value.Deceleration.MaxValue = originalDecelerationMaxValue;
                }
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "JerkRatio", this.Value.JerkRatio);
            }
        }

        #endregion Methods
    }
}
