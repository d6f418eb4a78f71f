/*
 * Converts a PtoObject configuration to and from XML as a flat set of child elements, with the
 * shared configuration-parameters container handled by MotherClassAdapterServices. ReadXml matches
 * each child name to one property, reading it as a string, boolean, integer or enum value, and
 * sends unknown names to the container reader. WriteXml writes the container part and then skips
 * any property that holds its default value. When IsMetadata is true it also skips every string
 * property, BacklashCompensation and both Z-phase settings. A round trip therefore relies on the
 * constructor defaults of PtoObject matching the values the writer leaves out.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;
    using Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
    using Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums;
    using Automation.SoMachineBasic.PersistenceLayer.Helpers;

    /// <summary>
    /// Serialize/Deserialize PtoObject
    /// </summary>
    internal class PtoObjectAdapter : SerializerAdapterBase<PtoObject>
    {
        /// <summary>
        /// Initializes a new instance of the PtoObjectAdapter class.
        /// </summary>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">version</param>
        /// <param name="isMetadata">isMetadata</param>
        public PtoObjectAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// De-serialize elements of PtoObject
        /// </summary>
        /// <param name="reader">Input reader</param>
        public override void ReadXml(XmlReader reader)
        {
            var value = new PtoObject();
            // An empty element has no end tag for the loop to stop on, so it is consumed with one
            // Read, and every property keeps its constructor value.
            if (!reader.IsEmptyElement)
            {
                string outerElement = reader.Name;
                // The loop stops at the end tag named like the opening one; each helper and the
                // container reader must move the reader past its element, or the same node would
                // be read again.
                while (!reader.EOF && !(reader.Name == outerElement && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // Enum properties are read through ReadStructObject with the current
                            // value passed in, while the writer stores them by their ToString
                            // name.
                            case "OutputMode":
                                value.OutputMode = ReadWriteXmlHelper.ReadStructObject(reader, value.OutputMode, null);
                                break;
                            // String properties take whatever ReadString returns; the writer emits
                            // them only when they are non-empty and IsMetadata is false.
                            case "OutputModeFirstOutput":
                                value.OutputModeFirstOutput = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "OutputModeSecondOutput":
                                value.OutputModeSecondOutput = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "BacklashCompensation":
                                // The values passed to the numeric and boolean readers are
                                // separate from the defaults the writer omits; for example,
                                // MaximumVelocity is read with 0 but is left out when it equals
                                // 100000.
                                value.BacklashCompensation = ReadWriteXmlHelper.ReadUnsignedShort(reader, 0);
                                break;
                            // Because this flag is written only when false, an absent element must
                            // read back as true from the constructor.
                            case "SoftwareLimitsEnable":
                                value.SoftwareLimitsEnable = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            // The low and high limits are left out when they sit at Int32.MinValue
                            // and Int32.MaxValue, so absent elements stand for those extremes.
                            case "SoftwareLowLimit":
                                value.SoftwareLowLimit = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "SoftwareHighLimit":
                                value.SoftwareHighLimit = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            // The writer omits 100000 for the three maximums, 0 for start and stop
                            // velocity, and 5000 for FastStopDeceleration.
                            case "MaximumVelocity":
                                value.MaximumVelocity = ReadWriteXmlHelper.ReadUnsignedInteger(reader, 0u);
                                break;
                            case "StartVelocity":
                                value.StartVelocity = ReadWriteXmlHelper.ReadUnsignedInteger(reader, 0u);
                                break;
                            case "StopVelocity":
                                value.StopVelocity = ReadWriteXmlHelper.ReadUnsignedInteger(reader, 0u);
                                break;
                            case "MaximumAcceleration":
                                value.MaximumAcceleration = ReadWriteXmlHelper.ReadUnsignedInteger(reader, 0u);
                                break;
                            case "MaximumDeceleration":
                                value.MaximumDeceleration = ReadWriteXmlHelper.ReadUnsignedInteger(reader, 0u);
                                break;
                            case "FastStopDeceleration":
                                value.FastStopDeceleration = ReadWriteXmlHelper.ReadUnsignedInteger(reader, 0u);
                                break;
                            case "RefInputEnable":
                                value.RefInputEnable = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            // RefInputType and ZPhaseInputType share the PtoRefInputType enum, and
                            // Active is the value left out when writing.
                            case "RefInputType":
                                value.RefInputType = ReadWriteXmlHelper.ReadStructObject(reader, value.RefInputType, null);
                                break;
                            case "RefInput":
                                value.RefInput = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "ZPhaseInputEnable":
                                value.ZPhaseInputEnable = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "ZPhaseInputType":
                                value.ZPhaseInputType = ReadWriteXmlHelper.ReadStructObject(reader, value.ZPhaseInputType, null);
                                break;
                            case "ZPhaseInput":
                                value.ZPhaseInput = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "ProbeInputEnable":
                                value.ProbeInputEnable = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "ProbeInput":
                                value.ProbeInput = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            // Any other name, including the container's own elements, goes to the
                            // shared container reader.
                            default:
                                MotherClassAdapterServices.ConfigurationParametersContainerBaseXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value);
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

            // The object is stored only once the element has been fully consumed.
            this.Value = value;
        }

        /// <summary>
        /// Serialize elements of PtoObject
        /// </summary>
        /// <param name="writer">XmlWriter </param>
        public override void WriteXml(XmlWriter writer)
        {
            // A null Value writes no elements. Otherwise, container elements come first and then
            // the PtoObject fields, in the same order as the read cases.
            if (this.Value != null)
            {
                //// xml data map
                MotherClassAdapterServices.ConfigurationParametersContainerBaseXmlWriter(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, this.Value);
                // Each field below is written only when it differs from its default. For example,
                // OutputMode at PulseDirection writes nothing, while any other mode writes its
                // enum name.
                if (this.Value.OutputMode != PtoOutputMode.PulseDirection)
                {
                    ReadWriteXmlHelper.WriteString(writer, "OutputMode", Value.OutputMode.ToString());
                }

                // In metadata mode the two output strings are never written, so metadata read back
                // leaves them at their constructor values.
                if (!IsMetadata && !String.IsNullOrEmpty(this.Value.OutputModeFirstOutput))
                {
                    ReadWriteXmlHelper.WriteString(writer, "OutputModeFirstOutput", this.Value.OutputModeFirstOutput);
                }

                if (!IsMetadata && !String.IsNullOrEmpty(this.Value.OutputModeSecondOutput))
                {
                    ReadWriteXmlHelper.WriteString(writer, "OutputModeSecondOutput", this.Value.OutputModeSecondOutput);
                }

                // BacklashCompensation is left out of metadata entirely, and out of normal files
                // when it is 0.
                if (!IsMetadata && this.Value.BacklashCompensation != 0)
                {
                    ReadWriteXmlHelper.WriteUnsignedShort(writer, "BacklashCompensation", this.Value.BacklashCompensation);
                }

                // Only false is written here; the writer treats true as the default.
                if (!this.Value.SoftwareLimitsEnable)
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "SoftwareLimitsEnable", this.Value.SoftwareLimitsEnable);
                }

                // Example: a low limit of -1000 is written, while Int32.MinValue, -2147483648, is
                // skipped.
                if (this.Value.SoftwareLowLimit != Int32.MinValue)
                {
                    ReadWriteXmlHelper.WriteInteger(writer, "SoftwareLowLimit", this.Value.SoftwareLowLimit);
                }

                if (this.Value.SoftwareHighLimit != Int32.MaxValue)
                {
                    ReadWriteXmlHelper.WriteInteger(writer, "SoftwareHighLimit", this.Value.SoftwareHighLimit);
                }

                // Example: a MaximumVelocity of 100000 writes nothing, while 50000 writes an
                // element holding 50000.
                if (this.Value.MaximumVelocity != 100000u)
                {
                    ReadWriteXmlHelper.WriteUnsignedInteger(writer, "MaximumVelocity", this.Value.MaximumVelocity);
                }

                if (this.Value.StartVelocity != 0u)
                {
                    ReadWriteXmlHelper.WriteUnsignedInteger(writer, "StartVelocity", this.Value.StartVelocity);
                }

                if (this.Value.StopVelocity != 0u)
                {
                    ReadWriteXmlHelper.WriteUnsignedInteger(writer, "StopVelocity", this.Value.StopVelocity);
                }

                if (this.Value.MaximumAcceleration != 100000u)
                {
                    ReadWriteXmlHelper.WriteUnsignedInteger(writer, "MaximumAcceleration", this.Value.MaximumAcceleration);
                }

                if (this.Value.MaximumDeceleration != 100000u)
                {
                    ReadWriteXmlHelper.WriteUnsignedInteger(writer, "MaximumDeceleration", this.Value.MaximumDeceleration);
                }

                // FastStopDeceleration has its own default of 5000, unlike the 100000 used for the
                // maximums.
                if (this.Value.FastStopDeceleration != 5000u)
                {
                    ReadWriteXmlHelper.WriteUnsignedInteger(writer, "FastStopDeceleration", this.Value.FastStopDeceleration);
                }

                // RefInputEnable and ProbeInputEnable are written whenever true, even in metadata
                // mode, while the matching input strings are not.
                if (this.Value.RefInputEnable)
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "RefInputEnable", this.Value.RefInputEnable);
                }

                // The enum name is written only when the type is not Active; unlike the Z-phase
                // type, this check ignores IsMetadata.
                if (this.Value.RefInputType != PtoRefInputType.Active)
                {
                    ReadWriteXmlHelper.WriteString(writer, "RefInputType", this.Value.RefInputType.ToString());
                }

                if (!IsMetadata && !String.IsNullOrEmpty(this.Value.RefInput))
                {
                    ReadWriteXmlHelper.WriteString(writer, "RefInput", this.Value.RefInput);
                }

                // Both Z-phase settings are skipped in metadata mode whatever their values.
                // Outside it, the enable flag is written only when true and the type only when not
                // Active.
                if (!IsMetadata && this.Value.ZPhaseInputEnable)
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "ZPhaseInputEnable", this.Value.ZPhaseInputEnable);
                }

                if (!IsMetadata && this.Value.ZPhaseInputType != PtoRefInputType.Active)
                {
                    ReadWriteXmlHelper.WriteString(writer, "ZPhaseInputType", this.Value.ZPhaseInputType.ToString());
                }

                if (!IsMetadata && !String.IsNullOrEmpty(this.Value.ZPhaseInput))
                {
                    ReadWriteXmlHelper.WriteString(writer, "ZPhaseInput", this.Value.ZPhaseInput);
                }

                if (this.Value.ProbeInputEnable)
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "ProbeInputEnable", this.Value.ProbeInputEnable);
                }

                // ProbeInput follows the same rule as the other strings: it is skipped for
                // metadata, or when it is null or empty.
                if (!IsMetadata && !String.IsNullOrEmpty(this.Value.ProbeInput))
                {
                    ReadWriteXmlHelper.WriteString(writer, "ProbeInput", this.Value.ProbeInput);
                }
            }
        }
    }
}
