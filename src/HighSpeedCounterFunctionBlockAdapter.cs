/*
 * Converts a HighSpeedCounter function block to and from XML. Reading starts from a new counter
 * and two threshold defaults, picked by whether the management level for the current version
 * supports the new threshold default. It reads named child elements into the counter, hands
 * unrecognized ones to the shared base reader, and at the end stores the two thresholds in the
 * first two Thresholds entries. Writing emits the base elements first, then the counter fields,
 * leaving out ThresholdS0 and ThresholdS1 when they equal the defaults for the same level. A round
 * trip at one version therefore restores omitted thresholds from those defaults.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class HighSpeedCounterFunctionBlockAdapter : SerializerAdapterBase<JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.HighSpeedCounter>
    {
        public HighSpeedCounterFunctionBlockAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var counter = new JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.HighSpeedCounter();
            // Defaults for the first two thresholds are 1 and 2 when the level supports the new
            // default, otherwise 65534 and 65535. WriteXml omits a threshold equal to its default,
            // so a missing ThresholdS0 or ThresholdS1 element stands for the default.
            uint thresholdCountUp = (uint)(Common.CommonCore.ManagementLevel.Supports.SupportsHscNewThresholdDefault(ManagementLevelService.
                GetManagementLevelFollowingCatalogVersion(CurrentVersion)) ? 1 : 65534);
            uint thresholdCountDown = (uint)(Common.CommonCore.ManagementLevel.Supports.SupportsHscNewThresholdDefault(ManagementLevelService.
                GetManagementLevelFollowingCatalogVersion(CurrentVersion)) ? 2 : 65535);

            if (!reader.IsEmptyElement)
            {
                string initialName = reader.Name;

                while (!(reader.Name == initialName && reader.NodeType == XmlNodeType.EndElement) && !reader.EOF)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Type":
                                // Passes ReadStructObject an explicit pairing of the text
                                // "CounterOrDownCounterBiPhases" with its enum member. WriteXml
                                // writes this same text for older metadata.
                                Dictionary<string, HscTypeEnum> specific = new Dictionary<string, HscTypeEnum>();
                                specific.Add("CounterOrDownCounterBiPhases", HscTypeEnum.CounterOrDownCounterBiPhases);
                                counter.Type = ReadWriteXmlHelper.ReadStructObject(reader, counter.Type, specific);
                                break;

                            case "Preset":
                                counter.Preset = ReadWriteXmlHelper.ReadUnsignedInteger(reader);
                                break;

                            case "ThresholdS0":
                                // Kept in a local rather than stored at once, because the
                                // Thresholds collection may be read after this element.
                                thresholdCountUp = ReadWriteXmlHelper.ReadUnsignedInteger(reader);
                                break;

                            case "ThresholdS1":
                                thresholdCountDown = ReadWriteXmlHelper.ReadUnsignedInteger(reader);
                                break;

                            case "UseDoubleWord":
                                counter.UseDoubleWord = ReadWriteXmlHelper.ReadBoolean(reader);
                                break;

                            case "DedicatedInputs":
                                // Entries are read into the counter's existing lists, each
                                // collection with its own entry type.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, counter.DedicatedInputs, typeof(JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.DedicatedInput));
                                break;

                            case "ReflexOutputs":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, counter.ReflexOutputs, typeof(ReflexOutput));
                                break;

                            case "Thresholds":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, counter.Thresholds, typeof(Threshold));
                                break;

                            case "TimeWindow":
                                counter.TimeWindow = ReadWriteXmlHelper.ReadStructObject(reader, counter.TimeWindow);
                                break;

                            default:
                                // Elements not named above are handed to the shared base reader.
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, counter);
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

            // Applied after the loop so that ThresholdS0 and ThresholdS1, or their defaults,
            // override what the Thresholds collection set for the first two entries, whatever the
            // element order. Thresholds must hold at least two entries at this point. For example,
            // a level with the new default and no ThresholdS0 element sets Thresholds[0] to 1.
            counter.Thresholds[0].ThresholdValue = thresholdCountUp;
            counter.Thresholds[1].ThresholdValue = thresholdCountDown;

            Value = counter;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // Base elements are written before the null check and before the counter's own
            // elements.
            MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value, true);

            if (Value != null)
            {
                // A Type of Wrong is not written, so reading leaves counter.Type at its initial
                // value.
                if (Value.Type != HscTypeEnum.Wrong)
                {
                    // For metadata older than project version L14_1_0, a
                    // CounterOrDownCounterBiPhases type is written as that fixed text rather than
                    // through ToString.
                    if (IsMetadata && CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.L14_1_0) 
                                   && (Value.Type == HscTypeEnum.CounterOrDownCounterBiPhases))
                    {
                        ReadWriteXmlHelper.WriteString(writer, "Type", "CounterOrDownCounterBiPhases");
                    }
                    else
                    {
                        ReadWriteXmlHelper.WriteString(writer, "Type", Value.Type.ToString());
                    }
                }

                ReadWriteXmlHelper.WriteUnsignedInteger(writer, "Preset", Value.Preset);

                // Uses the same level test as ReadXml. The skipped values must match the read
                // defaults, or an omitted threshold would come back changed. For example, on an
                // older level a value of 65534 is left out and read back as 65534, while a value
                // of 1 is written.
                if (!Common.CommonCore.ManagementLevel.Supports.SupportsHscNewThresholdDefault(ManagementLevelService.
                    GetManagementLevelFollowingCatalogVersion(CurrentVersion)))
                {
                    if (Value.Thresholds[0].ThresholdValue != 65534)
                    {
                        ReadWriteXmlHelper.WriteUnsignedInteger(writer, "ThresholdS0", Value.Thresholds[0].ThresholdValue);
                    }

                    if (Value.Thresholds[1].ThresholdValue != 65535)
                    {
                        ReadWriteXmlHelper.WriteUnsignedInteger(writer, "ThresholdS1", Value.Thresholds[1].ThresholdValue);
                    }
                }
                else
                {
                    if (Value.Thresholds[0].ThresholdValue != 1)
                    {
                        ReadWriteXmlHelper.WriteUnsignedInteger(writer, "ThresholdS0", Value.Thresholds[0].ThresholdValue);
                    }

                    if (Value.Thresholds[1].ThresholdValue != 2)
                    {
                        ReadWriteXmlHelper.WriteUnsignedInteger(writer, "ThresholdS1", Value.Thresholds[1].ThresholdValue);
                    }
                }

                // Written only when true. When false the element is omitted, and reading keeps the
                // new counter's initial value.
                if (Value.UseDoubleWord)
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "UseDoubleWord", Value.UseDoubleWord);
                }

                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "DedicatedInputs", Value.DedicatedInputs);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "ReflexOutputs", Value.ReflexOutputs);
                // The full Thresholds collection is written as well. On read, its first two values
                // are replaced by ThresholdS0 and ThresholdS1 or by their defaults.
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Thresholds", Value.Thresholds);
                // TimeWindow is always written by its enum name and read back through
                // ReadStructObject.
                ReadWriteXmlHelper.WriteString(writer, "TimeWindow", Value.TimeWindow.ToString());
            }
        }
    }
}
