/*
 * Reads and writes a timer function block. ReadXml matches the timer's own elements (type, preset,
 * time base and three flags) by name and sends every other child to the shared PLC object reader.
 * WriteXml runs the shared writer first, then writes each timer element only when it differs from
 * a default. It skips them all for a metadata save at version 1.5.0 or later that asks only for
 * symbol and comment. Elements left out on writing are absent on reading, so the timer keeps the
 * values a new TimerTM starts with.
 */
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class TimerBlockAdapter : SerializerAdapterBase<TimerTM>
    {
        #region Constructor

        public TimerBlockAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata)
        {
            
        }

        #endregion
        #region SerializerAdapterBase overriden members
        public override void ReadXml(XmlReader reader)
        {
            TimerTM timerTM = new TimerTM();
            if (reader.IsEmptyElement == false)
            {
                string elementName = reader.Name;
                // The loop stops at the timer's own closing tag or at end of input.
                while (!reader.EOF && !(reader.Name == elementName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Type":
                                // The generic argument fixes the target as TimerTypeEnum. The
                                // current Type and null are passed alongside the reader.
                                timerTM.Type = ReadWriteXmlHelper.ReadStructObject<TimerTypeEnum>(reader, timerTM.Type, null);
                                break;
                            case "Preset":
                                // 0 is the default handed to the reader for Preset.
                                timerTM.Preset = ReadWriteXmlHelper.ReadUnsignedShort(reader, 0);
                                break;
                            case "Base":
                                timerTM.Base = ReadWriteXmlHelper.ReadStructObject<TimerTimeBaseEnum>(reader, timerTM.Base, null);
                                break;
                            case "Adjustable":
                                // All three flags pass false as the reader's default.
                                timerTM.Adjustable = ReadWriteXmlHelper.ReadBoolean(reader,false);
                                break;
                            case "IsRetentive":
                                timerTM.IsRetentive = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "IsDynamicPreset":
                                timerTM.IsDynamicPreset = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            default:
                                // Shared PLC object elements, and any unmatched name, go to the
                                // common reader, which must advance the reader.
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, timerTM);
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
            Value = timerTM;
        }

        public override void WriteXml(XmlWriter writer)
        {
            MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value, false);
            // All timer elements are left out only when the output is metadata, the project
            // version is at least 1.5.0, and OnlyAddSymbolAndComment returns true.
            if (!IsMetadata || CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.V_1_5_0) || !Value.OnlyAddSymbolAndComment())
            {
                #region Anything else to write in Base plc object, form, etc...
                // TON is the implied type and is never written.
                if (Value.Type != TimerTypeEnum.TON)
                {
                    ReadWriteXmlHelper.WriteString(writer, "Type", Value.Type.ToString());
                }
                // Preset is written only when it differs from GetMaxPresetValue, so a preset equal
                // to that maximum is left out and implied on reading.
                if (Value.Preset != Value.GetMaxPresetValue)
                {
                    ReadWriteXmlHelper.WriteUnsignedShort(writer, "Preset", Value.Preset);
                }
                // TimeBase_S is the implied base and is not written.
                if (Value.Base != TimerTimeBaseEnum.TimeBase_S)
                {
                    ReadWriteXmlHelper.WriteString(writer, "Base", Value.Base.ToString());
                }
                // Adjustable is written only when false, so its absence implies true.
                if (!Value.Adjustable)
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "Adjustable", Value.Adjustable);
                }
                // IsRetentive and IsDynamicPreset are written only when true, the reverse of
                // Adjustable.
                if (Value.IsRetentive)
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "IsRetentive", Value.IsRetentive);
                }
                if (Value.IsDynamicPreset)
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "IsDynamicPreset", Value.IsDynamicPreset);
                }
                #endregion
            }
        }
        #endregion
    }
}
