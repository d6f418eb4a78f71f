/*
 * Reads and writes a PtoTechnicalConfiguration as a flat list of integer child elements, one for
 * each of its nineteen counters, each named after the property it fills. ReadXml creates a new
 * configuration, reads each counter element it recognises through ReadWriteXmlHelper.ReadInteger
 * and stores the result in Value. WriteXml writes the same nineteen elements in the same order,
 * with WriteInteger. Unlike the function block adapters, no base reader or writer is involved, and
 * the provider, version and metadata flag are never passed to any helper here.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Pto
{
    #region Using directives

    using System;

    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    #endregion Using directives

    /// <summary>
    ///     Class for PtoTechnicalConfigurationAdapter
    /// </summary>
    internal class PtoTechnicalConfigurationAdapter : SerializerAdapterBase<PtoTechnicalConfiguration>
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PtoTechnicalConfigurationAdapter"/> class.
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
        public PtoTechnicalConfigurationAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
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
            // Counters whose elements are absent from the XML keep the value the new configuration
            // starts with.
            var instance = new PtoTechnicalConfiguration();

            // A self-closing configuration element skips the loop and produces the default
            // configuration.
            if (!reader.IsEmptyElement)
            {
                // The loop below stops on the end tag with this name. The reader is left on that
                // tag, while the empty case further down reads past its element.
                var elementName = reader.Name;
                // The EOF check ends the walk if the stream runs out before a matching end tag
                // appears.
                while (!reader.EOF)
                {
                    // A start tag with the wrapper's name is not an EndElement, so the opening tag
                    // itself does not stop the loop.
                    if ((reader.Name == elementName) && (reader.NodeType == System.Xml.XmlNodeType.EndElement))
                    {
                        break;
                    }

                    if (reader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        // The case labels must match the names used in WriteXml exactly, because
                        // the switch compares names case-sensitively.
                        switch (reader.Name)
                        {
                            case "McPowerPtoMax":
                                // Each case passes the reader, positioned on the counter's start
                                // tag, to ReadInteger with 0 as its second argument. Advancing the
                                // reader past the element is left to that helper.
                                instance.McPowerPtoMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "McMoveVelPtoMax":
                                instance.McMoveVelPtoMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "McMoveRelPtoMax":
                                instance.McMoveRelPtoMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "McMoveAbsPtoMax":
                                instance.McMoveAbsPtoMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "McHomePtoMax":
                                instance.McHomePtoMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "McSetPosPtoMax":
                                instance.McSetPosPtoMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "McStopPtoMax":
                                // This counter is read the same way as McPowerPtoMax; only the
                                // property that receives the value differs.
                                instance.McStopPtoMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "McHaltPtoMax":
                                instance.McHaltPtoMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "McReadActVelPtoMax":
                                instance.McReadActVelPtoMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "McReadActPosPtoMax":
                                instance.McReadActPosPtoMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "McReadStsPtoMax":
                                instance.McReadStsPtoMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "McReadMotionStatePtoMax":
                                // Cases are matched by name, so the counters can appear in any
                                // order and a repeated element overwrites the earlier value.
                                instance.McReadMotionStatePtoMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "McReadAxisErrorPtoMax":
                                instance.McReadAxisErrorPtoMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "McResetPtoMax":
                                instance.McResetPtoMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "McTouchProbePtoMax":
                                instance.McTouchProbePtoMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "McAbortTriggerPtoMax":
                                instance.McAbortTriggerPtoMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "McReadParPtoMax":
                                instance.McReadParPtoMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "McWriteParPtoMax":
                                // The read counter, McReadParPtoMax, is just above and the write
                                // counter is here. Both use the short Par spelling in the XML.
                                instance.McWriteParPtoMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "McMotionTaskPtoMax":
                                // The last counter case. Any name added to WriteXml also needs a
                                // case here, or it is skipped on read.
                                instance.McMotionTaskPtoMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            default:
                                // An unknown element, including the wrapper start tag on the first
                                // pass, moves the reader on by one node. The children of an
                                // unknown element are then visited in later passes and go through
                                // this same switch.
                                reader.Read();
                                break;
                        }
                    }
                    else
                    {
                        // Text, whitespace and comments between the counter elements are skipped
                        // here.
                        reader.Read();
                    }
                }
            }
            else
            {
                // Moves past a self-closing element, which holds no counters.
                reader.Read();
            }

            // Value is replaced even when no counter element was found.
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
            // A null Value writes no counter elements.
            if (this.Value != null)
            {
                // Each counter is written with its own name as the element name, which is the same
                // name the switch in ReadXml matches.
                ReadWriteXmlHelper.WriteInteger(writer, "McPowerPtoMax", this.Value.McPowerPtoMax);
                ReadWriteXmlHelper.WriteInteger(writer, "McMoveVelPtoMax", this.Value.McMoveVelPtoMax);
                ReadWriteXmlHelper.WriteInteger(writer, "McMoveRelPtoMax", this.Value.McMoveRelPtoMax);
                ReadWriteXmlHelper.WriteInteger(writer, "McMoveAbsPtoMax", this.Value.McMoveAbsPtoMax);
                ReadWriteXmlHelper.WriteInteger(writer, "McHomePtoMax", this.Value.McHomePtoMax);
                ReadWriteXmlHelper.WriteInteger(writer, "McSetPosPtoMax", this.Value.McSetPosPtoMax);
                ReadWriteXmlHelper.WriteInteger(writer, "McStopPtoMax", this.Value.McStopPtoMax);
                ReadWriteXmlHelper.WriteInteger(writer, "McHaltPtoMax", this.Value.McHaltPtoMax);
                ReadWriteXmlHelper.WriteInteger(writer, "McReadActVelPtoMax", this.Value.McReadActVelPtoMax);
                ReadWriteXmlHelper.WriteInteger(writer, "McReadActPosPtoMax", this.Value.McReadActPosPtoMax);
                ReadWriteXmlHelper.WriteInteger(writer, "McReadStsPtoMax", this.Value.McReadStsPtoMax);
                ReadWriteXmlHelper.WriteInteger(writer, "McReadMotionStatePtoMax", this.Value.McReadMotionStatePtoMax);
                ReadWriteXmlHelper.WriteInteger(writer, "McReadAxisErrorPtoMax", this.Value.McReadAxisErrorPtoMax);
                ReadWriteXmlHelper.WriteInteger(writer, "McResetPtoMax", this.Value.McResetPtoMax);
                ReadWriteXmlHelper.WriteInteger(writer, "McTouchProbePtoMax", this.Value.McTouchProbePtoMax);
                ReadWriteXmlHelper.WriteInteger(writer, "McAbortTriggerPtoMax", this.Value.McAbortTriggerPtoMax);
                ReadWriteXmlHelper.WriteInteger(writer, "McReadParPtoMax", this.Value.McReadParPtoMax);
                ReadWriteXmlHelper.WriteInteger(writer, "McWriteParPtoMax", this.Value.McWriteParPtoMax);
                // McMotionTaskPtoMax is written last, matching its position as the last case in
                // ReadXml.
                ReadWriteXmlHelper.WriteInteger(writer, "McMotionTaskPtoMax", this.Value.McMotionTaskPtoMax);
            }
        }

        #endregion Methods
    }
}
