/*
 * Reads and writes a pulse train output configuration as XML. ReadXml matches its own fields by
 * element name and hands every other child element to
 * MotherClassAdapterServices.BasePlcObjectXmlReader, which fills the shared PLC-object properties
 * on the same instance. WriteXml first writes those shared properties through
 * BasePlcObjectXmlWriter and then writes its own fields. Several fields are written only when they
 * differ from a fixed value, and others are omitted or added depending on the metadata flag and
 * the project version. Reading therefore relies on PulseTrainOutput's constructor to supply the
 * values that were skipped.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class PulseTrainOutputAdapter : SerializerAdapterBase<PulseTrainOutput>
    {
        #region Constructor

        public PulseTrainOutputAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region Methods

        public override void ReadXml(XmlReader reader)
        {
            PulseTrainOutput value = new PulseTrainOutput();

            if (!reader.IsEmptyElement)
            {
                string currentName = reader.Name;

                while (!reader.EOF && (reader.Name != currentName || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "PtoObject":
                                // The helper receives the current value.PtoObject; the as cast
                                // gives null if an object of a different type comes back.
                                value.PtoObject = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.PtoObject, typeof(PtoObject)) as PtoObject;
                                break;

                            case "GlobalIndex":
                                value.GlobalIndex = ReadWriteXmlHelper.ReadInteger(reader);
                                break;

                            case "Type":
                                // ReadStructObject receives the current enum value, which also
                                // fixes the enum type to be parsed.
                                value.Type = ReadWriteXmlHelper.ReadStructObject(reader, value.Type);
                                break;

                            case "TimeBase":
                                value.TimeBase = ReadWriteXmlHelper.ReadStructObject(reader, value.TimeBase);
                                break;

                            case "Preset":
                                value.Preset = ReadWriteXmlHelper.ReadUnsignedInteger16(reader);
                                break;

                            case "Adjustable":
                                value.Adjustable = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            case "UseDoubleWord":
                                value.UseDoubleWord = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            case "DedicatedOutput":
                                value.DedicatedOutput = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "SignalFrequency":
                                value.SignalFrequency = ReadWriteXmlHelper.ReadInteger(reader);
                                break;

                            default:
                                // Every unmatched element, including unknown ones, goes to the
                                // base reader, which must advance the reader or this loop would
                                // not end.
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, value);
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

            Value = value;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value, true);

                // PtoObject is always written in project files; in metadata it appears only for
                // versions above the one mapped from v2_6_0.
                if (!IsMetadata || (IsMetadata && CurrentVersion > ManagementLevelService.GetProjectVersion(ManagementLevel.v2_6_0)))
                {
                    ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "PtoObject", Value.PtoObject);
                }

                ReadWriteXmlHelper.WriteInteger(writer, "GlobalIndex", Value.GlobalIndex);

                // DoNotUse is never written, so a missing Type reads back as the constructor's
                // value. In metadata for versions before v3_0_0, Pwm is also left out; any other
                // type is written as its enum name.
                if (Value.Type != PtoTypeEnum.DoNotUse)
                {
                    if (!IsMetadata || !(CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.v3_0_0)) || Value.Type != PtoTypeEnum.Pwm)
                    {
                        ReadWriteXmlHelper.WriteString(writer, "Type", Value.Type.ToString());
                    }
                }

                // Default values are omitted here: TimeBase Periods1Ms, Adjustable true,
                // UseDoubleWord false and SignalFrequency 0 are not written, so changing
                // PulseTrainOutput's defaults would change how files without these elements load.
                if (Value.TimeBase != PtoTimeBaseEnum.Periods1Ms)
                {
                    ReadWriteXmlHelper.WriteString(writer, "TimeBase", Value.TimeBase.ToString());
                }

                ReadWriteXmlHelper.WriteUnsignedInteger16(writer, "Preset", Value.Preset);

                if (!Value.Adjustable)
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "Adjustable", Value.Adjustable);
                }

                if (Value.UseDoubleWord)
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "UseDoubleWord", Value.UseDoubleWord);
                }

                if (Value.SignalFrequency != 0)
                {
                    ReadWriteXmlHelper.WriteInteger(writer, "SignalFrequency", Value.SignalFrequency);
                }

                // Metadata for versions before v3_0_0 carries DedicatedOutput, derived from
                // Address rather than from the DedicatedOutput property read above. The "0" test
                // runs first, so an address containing both characters takes the first branch, and
                // an address containing neither writes nothing.
                if (IsMetadata && CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.v3_0_0))
                {
                    if (Value.Address.Contains("0"))
                    {
                        ReadWriteXmlHelper.WriteString(writer, "DedicatedOutput", "%Q0.0");
                    }
                    else if (Value.Address.Contains("1"))
                    {
                        ReadWriteXmlHelper.WriteString(writer, "DedicatedOutput", "%Q0.1");
                    }
                }
            }
        }

        #endregion
    }
}
