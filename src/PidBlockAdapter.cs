/*
 * Maps a PID function block to and from XML, one child element per setting. ReadXml walks the
 * children of the current element, assigns the recognised ones to a new Pid and passes anything
 * else to the shared base PLC object reader. WriteXml writes the base object fields first and then
 * the PID settings in a fixed order. Flags and several enum settings are written only when they
 * differ from a default, and reading relies on a missing element leaving the property at its
 * constructed value. In metadata mode the measure range and filter settings are written only for
 * versions above the project version for Level_1_1.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    /// <summary>
    /// Serializer adapter for Pid on SerializerAdapterBase, which supplies the provider, management
    /// level service, CurrentVersion and IsMetadata used in both directions.
    /// </summary>
    internal class PidBlockAdapter : SerializerAdapterBase<Pid>
    {
        public PidBlockAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            // A fresh Pid is always built rather than reusing ValueBase, so any field not found in
            // the XML keeps the value the Pid constructor gives it.
            var pid = new Pid();

            if (!reader.IsEmptyElement)
            {
                var endTagName = reader.Name;

                // Stops on EOF or on the end tag named like the opening element, without consuming
                // it; each case helper must move the reader past its element, otherwise the same
                // node would be matched again forever.
                while (!(reader.EOF) &&
                    !((reader.Name.Equals(endTagName)) && (reader.NodeType == XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // The wrapper element itself is seen here first and, unless its name
                        // matches a case, is handed to the base reader.
                        switch (reader.Name)
                        {
                            case "Type":
                                // Enum settings are parsed by ReadStructObject, which also
                                // receives the value the new Pid already holds for that property.
                                pid.Type = ReadWriteXmlHelper.ReadStructObject<PidTypeEnum>(reader, pid.Type);
                                break;
                            case "WordAddress":
                                // Addresses, coefficients, limits and periods are all kept as
                                // strings, so no numeric parsing or range check happens on read.
                                pid.WordAddress = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "PidStatesEnabled":
                                // ReadBoolean is given false, matching WriteXml, which writes this
                                // and the other flags only when true; a missing flag element
                                // therefore reads back as false.
                                pid.PidStatesEnabled = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "PidStates":
                                pid.PidStates = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Measurement":
                                pid.Measurement = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "ConversionAuthorized":
                                pid.ConversionAuthorized = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "ConversionMinValue":
                                pid.ConversionMinValue = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "ConversionMaxValue":
                                pid.ConversionMaxValue = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "AlarmsActivated":
                                pid.AlarmsActivated = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "AlarmLowValue":
                                pid.AlarmLowValue = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "AlarmLowOutput":
                                pid.AlarmLowOutput = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "AlarmHighValue":
                                pid.AlarmHighValue = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "AlarmHighOutput":
                                pid.AlarmHighOutput = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Setpoint":
                                pid.Setpoint = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "CorrectorType":
                                pid.CorrectorType = ReadWriteXmlHelper.ReadStructObject<PidCorrectorTypeEnum>(reader, pid.CorrectorType);
                                break;
                            case "ProportionalCoefficient":
                                pid.ProportionalCoefficient = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "IntegralActionCoefficient":
                                pid.IntegralActionCoefficient = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "DerivativeActionCoefficient":
                                pid.DerivativeActionCoefficient = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "SamplingPeriod":
                                pid.SamplingPeriod = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "AtModeAuthorized":
                                pid.AtModeAuthorized = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "CorrectorDynamicWord":
                                pid.CorrectorDynamicWord = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Trigger":
                                pid.Trigger = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "ActionType":
                                pid.ActionType = ReadWriteXmlHelper.ReadStructObject<PidActionTypeEnum>(reader, pid.ActionType);
                                break;
                            case "ActionBit":
                                pid.ActionBit = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "LimitsModeType":
                                pid.LimitsModeType = ReadWriteXmlHelper.ReadStructObject<PidGenericTypeEnum>(reader, pid.LimitsModeType);
                                break;
                            case "LimitsBit":
                                pid.LimitsBit = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "MinLimit":
                                pid.MinLimit = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "MaxLimit":
                                pid.MaxLimit = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "ManualModeType":
                                pid.ManualModeType = ReadWriteXmlHelper.ReadStructObject<PidGenericTypeEnum>(reader, pid.ManualModeType);
                                break;
                            case "ManualModeBit":
                                pid.ManualModeBit = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "ManualModeOutput":
                                pid.ManualModeOutput = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "AnalogOutput":
                                pid.AnalogOutput = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "PwmOutputEnabled":
                                pid.PwmOutputEnabled = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "PwmPeriod":
                                pid.PwmPeriod = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "PwmOutputBit":
                                pid.PwmOutputBit = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "CorrectorDynamic":
                                pid.CorrectorDynamic = ReadWriteXmlHelper.ReadStructObject<PidCorrectorDynamicEnum>(reader, pid.CorrectorDynamic);
                                break;
                            case "MeasureRangeAuthorized":
                                // This element and the four after it are accepted at any version,
                                // even though WriteXml drops them for metadata at or below the
                                // Level_1_1 project version.
                                pid.MeasureRangeAuthorized = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "MeasureRangeMinValue":
                                pid.MeasureRangeMinValue = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "MeasureRangeMaxValue":
                                pid.MeasureRangeMaxValue = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "FilterAuthorized":
                                pid.FilterAuthorized = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "FilterValue":
                                pid.FilterValue = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            default:  // if not mapped read the base class
                                // Everything outside the mapped names, including the fields
                                // WriteXml emits through BasePlcObjectXmlWriter, is left to this
                                // reader.
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, pid);
                                break;
                        }
                    }
                    else
                    {
                        // Text, whitespace and other non-element nodes are skipped one node at a
                        // time.
                        reader.Read();
                    }
                }
            }
            else //Empty tag
            {
                // For a self-closing element only the empty tag is consumed, leaving a Pid with
                // constructor defaults.
                reader.Read();
            }

            // Value is set in both branches, so a read always yields a non-null Pid.
            this.Value = pid;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // Base PLC object fields are written before any PID element and this call receives
            // Value even when it is null; the null check below guards only the PID settings.
            MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, this.SerializerProvider, this.ManagementLevelService, this.CurrentVersion, this.IsMetadata, this.Value, false);

            if (this.Value != null)
            {
                // Type is omitted when it equals PidTypeEnum.Pid, and reading then keeps the
                // constructor's Type, so the two must agree for the setting to survive a round
                // trip; enums are written by name via ToString.
                if(this.Value.Type != PidTypeEnum.Pid)
                    ReadWriteXmlHelper.WriteString(writer, "Type", this.Value.Type.ToString());

                // Every string setting goes to WriteString regardless of its content, and the
                // order of these calls fixes the element order in the output.
                ReadWriteXmlHelper.WriteString(writer, "WordAddress", this.Value.WordAddress);

                // Flags are emitted only when true, so a false flag leaves no element.
                if (this.Value.PidStatesEnabled)
                    ReadWriteXmlHelper.WriteBoolean(writer, "PidStatesEnabled", this.Value.PidStatesEnabled);

                ReadWriteXmlHelper.WriteString(writer, "PidStates", this.Value.PidStates);
                ReadWriteXmlHelper.WriteString(writer, "Measurement", this.Value.Measurement);

                if (this.Value.ConversionAuthorized)
                    ReadWriteXmlHelper.WriteBoolean(writer, "ConversionAuthorized", this.Value.ConversionAuthorized);

                ReadWriteXmlHelper.WriteString(writer, "ConversionMinValue", this.Value.ConversionMinValue);
                ReadWriteXmlHelper.WriteString(writer, "ConversionMaxValue", this.Value.ConversionMaxValue);

                if (this.Value.AlarmsActivated)
                    ReadWriteXmlHelper.WriteBoolean(writer, "AlarmsActivated", this.Value.AlarmsActivated);

                ReadWriteXmlHelper.WriteString(writer, "AlarmLowValue", this.Value.AlarmLowValue);
                ReadWriteXmlHelper.WriteString(writer, "AlarmLowOutput", this.Value.AlarmLowOutput);
                ReadWriteXmlHelper.WriteString(writer, "AlarmHighValue", this.Value.AlarmHighValue);
                ReadWriteXmlHelper.WriteString(writer, "AlarmHighOutput", this.Value.AlarmHighOutput);
                ReadWriteXmlHelper.WriteString(writer, "Setpoint", this.Value.Setpoint);

                // CorrectorType is skipped when it is PID, following the same default rule as
                // Type.
                if (this.Value.CorrectorType != PidCorrectorTypeEnum.PID)
                    ReadWriteXmlHelper.WriteString(writer, "CorrectorType", this.Value.CorrectorType.ToString());

                ReadWriteXmlHelper.WriteString(writer, "ProportionalCoefficient", this.Value.ProportionalCoefficient);
                ReadWriteXmlHelper.WriteString(writer, "IntegralActionCoefficient", this.Value.IntegralActionCoefficient);
                ReadWriteXmlHelper.WriteString(writer, "DerivativeActionCoefficient", this.Value.DerivativeActionCoefficient);
                ReadWriteXmlHelper.WriteString(writer, "SamplingPeriod", this.Value.SamplingPeriod);

                if (this.Value.AtModeAuthorized)
                    ReadWriteXmlHelper.WriteBoolean(writer, "AtModeAuthorized", this.Value.AtModeAuthorized);

                ReadWriteXmlHelper.WriteString(writer, "CorrectorDynamicWord", this.Value.CorrectorDynamicWord);
                ReadWriteXmlHelper.WriteString(writer, "Trigger", this.Value.Trigger);

                // A Pid with ActionType Reverse produces no ActionType element and reads back with
                // whatever ActionType the constructor sets.
                if (this.Value.ActionType != PidActionTypeEnum.Reverse)
                    ReadWriteXmlHelper.WriteString(writer, "ActionType", this.Value.ActionType.ToString());

                ReadWriteXmlHelper.WriteString(writer, "ActionBit", this.Value.ActionBit);

                // LimitsModeType and, below, ManualModeType are both skipped when they are Bit_2.
                if (this.Value.LimitsModeType != PidGenericTypeEnum.Bit_2)
                    ReadWriteXmlHelper.WriteString(writer, "LimitsModeType", this.Value.LimitsModeType.ToString());

                ReadWriteXmlHelper.WriteString(writer, "LimitsBit", this.Value.LimitsBit);
                ReadWriteXmlHelper.WriteString(writer, "MinLimit", this.Value.MinLimit);
                ReadWriteXmlHelper.WriteString(writer, "MaxLimit", this.Value.MaxLimit);

                if (this.Value.ManualModeType != PidGenericTypeEnum.Bit_2)
                    ReadWriteXmlHelper.WriteString(writer, "ManualModeType", this.Value.ManualModeType.ToString());

                ReadWriteXmlHelper.WriteString(writer, "ManualModeBit", this.Value.ManualModeBit);
                ReadWriteXmlHelper.WriteString(writer, "ManualModeOutput", this.Value.ManualModeOutput);
                ReadWriteXmlHelper.WriteString(writer, "AnalogOutput", this.Value.AnalogOutput);

                if (this.Value.PwmOutputEnabled)
                    ReadWriteXmlHelper.WriteBoolean(writer, "PwmOutputEnabled", this.Value.PwmOutputEnabled);

                ReadWriteXmlHelper.WriteString(writer, "PwmPeriod", this.Value.PwmPeriod);
                ReadWriteXmlHelper.WriteString(writer, "PwmOutputBit", this.Value.PwmOutputBit);

                // CorrectorDynamic has no default check and is always written by its enum name.
                ReadWriteXmlHelper.WriteString(writer, "CorrectorDynamic", this.Value.CorrectorDynamic.ToString());

                // Outside metadata mode this block is always written; in metadata mode
                // CurrentVersion must exceed the project version for Level_1_1, so a metadata
                // write at exactly that version omits all of the measure range and filter
                // elements.
                if (!IsMetadata || ((IsMetadata) && (this.CurrentVersion > this.ManagementLevelService.GetProjectVersion(JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel.ManagementLevel.Level_1_1))))
                {

                    // Inside the gated block the same only-when-true rule applies to
                    // MeasureRangeAuthorized and FilterAuthorized.
                    if (this.Value.MeasureRangeAuthorized)
                        ReadWriteXmlHelper.WriteBoolean(writer, "MeasureRangeAuthorized", this.Value.MeasureRangeAuthorized);

                    ReadWriteXmlHelper.WriteString(writer, "MeasureRangeMinValue", this.Value.MeasureRangeMinValue);
                    ReadWriteXmlHelper.WriteString(writer, "MeasureRangeMaxValue", this.Value.MeasureRangeMaxValue);

                    if (this.Value.FilterAuthorized)
                        ReadWriteXmlHelper.WriteBoolean(writer, "FilterAuthorized", this.Value.FilterAuthorized);

                    ReadWriteXmlHelper.WriteString(writer, "FilterValue", this.Value.FilterValue);

                }
            }
        }
    }
}
