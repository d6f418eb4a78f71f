/*
 * Reads and writes a ScheduleBlock as XML. ReadXml handles the schedule's own elements: the
 * configured flag, the output bit, the start and end dates and one flag per weekday. It passes
 * every other element, together with the block being filled, to
 * MotherClassAdapterServices.BasePlcObjectXmlReader. WriteXml first calls BasePlcObjectXmlWriter
 * and then writes the schedule fields. It skips them when the output is metadata at or above
 * V030_0011 for a block whose OnlyAddSymbolAndComment() is true. False flags and an empty output
 * bit are omitted, and in that metadata case dates equal to a fixed reference date are left out
 * too.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    /// <summary>
    /// ScheduleBlockAdapter Adapter
    /// </summary>
    internal class ScheduleBlockAdapter : SerializerAdapterBase<ScheduleBlock>
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">management service</param>
        /// <param name="version">version</param>
        /// <param name="isMetadata">flg ismetadata</param>
        public ScheduleBlockAdapter(ITypeSerializerProvider provider, 
            IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }
        #endregion

        #region Public methods
        /// <summary>
        /// ReadXml
        /// </summary>
        /// <param name="reader">reader</param>
        public override void ReadXml(XmlReader reader)
        {
            // Elements missing from the XML leave the values the new block is constructed with.
            var scheduleBlock = new ScheduleBlock();
            // An empty element has no children, so the reader is only stepped past it and a block
            // with its starting values is produced.
            if (!reader.IsEmptyElement)
            {
                var origName = reader.Name;
                // The loop stops on the wrapper's own closing tag or at end of file.
                while (!(reader.EOF || (reader.Name == origName && reader.NodeType == XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Configured":
                                scheduleBlock.Configured = ReadWriteXmlHelper.ReadBoolean(reader);
                                break;

                            case "OutputBit":
                                scheduleBlock.OutputBit = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "StartDate":
                                scheduleBlock.StartDate = ReadWriteXmlHelper.ReadDateTime(reader);
                                break;

                            case "EndDate":
                                scheduleBlock.EndDate = ReadWriteXmlHelper.ReadDateTime(reader);
                                break;

                            case "Monday":
                                scheduleBlock.Monday = ReadWriteXmlHelper.ReadBoolean(reader);
                                break;

                            case "Tuesday":
                                scheduleBlock.Tuesday = ReadWriteXmlHelper.ReadBoolean(reader);
                                break;

                            case "Wednesday":
                                scheduleBlock.Wednesday = ReadWriteXmlHelper.ReadBoolean(reader);
                                break;

                            case "Thursday":
                                scheduleBlock.Thursday = ReadWriteXmlHelper.ReadBoolean(reader);
                                break;
                            case "Friday":
                                scheduleBlock.Friday = ReadWriteXmlHelper.ReadBoolean(reader);
                                break;

                            case "Saturday":
                                scheduleBlock.Saturday = ReadWriteXmlHelper.ReadBoolean(reader);
                                break;

                            case "Sunday":
                                scheduleBlock.Sunday = ReadWriteXmlHelper.ReadBoolean(reader);
                                break;
                            default:
                                // Everything that is not a schedule field goes to the shared
                                // reader together with the block, so that reader can fill the rest
                                // of it. Nothing is skipped here first, so that call must move the
                                // reader forward or the loop would not advance.
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, scheduleBlock);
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

            this.Value = scheduleBlock;
        }

        /// <summary>
        /// WriteXml
        /// </summary>
        /// <param name="writer">writer</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value != null)
            {
                // Base fields are written before the schedule's own elements, although ReadXml
                // accepts them in any order.
                MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value, false);
                // The schedule fields are skipped only when all three hold: metadata output, a
                // target version at or above V030_0011, and OnlyAddSymbolAndComment() returning
                // true. In that case the element carries only what the base writer produced.
                if ((!IsMetadata) || (CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.V030_0011)) || (!Value.OnlyAddSymbolAndComment()))
                {
                    // Configured, like each weekday flag below, is written only when true. A false
                    // flag leaves no element, and ReadXml then keeps the block's starting value.
                    if (this.Value.Configured)
                    {
                        ReadWriteXmlHelper.WriteBoolean(writer, "Configured", Value.Configured);
                    }

                    // A null or empty output bit writes no element.
                    if (!string.IsNullOrEmpty(Value.OutputBit))
                    {
                        ReadWriteXmlHelper.WriteString(writer, "OutputBit", Value.OutputBit);
                    }

                    // From V030_0011 on, metadata omits a StartDate equal to the fixed reference
                    // date built below. Any other target version, or non-metadata output, always
                    // writes it.
                    if ((IsMetadata) && (CurrentVersion >= ManagementLevelService.GetProjectVersion(ManagementLevel.V030_0011)))
                    {
                        DateTime minDate = new DateTime(2012, 1, 1, 0, 0, 0, 0);
                        DateTime currentStartTimeDate = Value.StartDate;
                        // DateTime.Equals compares ticks only, so a StartDate at that moment is
                        // skipped whatever its Kind.
                        if (!currentStartTimeDate.Equals(minDate))
                        {
                            ReadWriteXmlHelper.WriteDateTime(writer, "StartDate", Value.StartDate);
                        }
                    }
                    else
                    {
                        ReadWriteXmlHelper.WriteDateTime(writer, "StartDate", Value.StartDate);
                    }     

                    // EndDate follows the same rule as StartDate, using its own copy of the
                    // reference date.
                    if ((IsMetadata) && (CurrentVersion >= ManagementLevelService.GetProjectVersion(ManagementLevel.V030_0011)))
                    {
                        DateTime minDate = new DateTime(2012, 1, 1, 0, 0, 0, 0);
                        DateTime currentEndTimeDate = Value.EndDate;
                        if (!currentEndTimeDate.Equals(minDate))
                        {
                            ReadWriteXmlHelper.WriteDateTime(writer, "EndDate", Value.EndDate);
                        }
                    }
                    else
                    {
                        ReadWriteXmlHelper.WriteDateTime(writer, "EndDate", Value.EndDate);
                    }      

                    // Each weekday flag is checked on its own, so any combination of days can be
                    // stored, including none.
                    if (this.Value.Monday)
                    {
                        ReadWriteXmlHelper.WriteBoolean(writer, "Monday", Value.Monday);
                    }

                    if (this.Value.Tuesday)
                    {                        
                        ReadWriteXmlHelper.WriteBoolean(writer, "Tuesday", Value.Tuesday);
                    }

                    if (this.Value.Wednesday)
                    {                        
                        ReadWriteXmlHelper.WriteBoolean(writer, "Wednesday", Value.Wednesday);
                    }

                    if (this.Value.Thursday)
                    {                        
                        ReadWriteXmlHelper.WriteBoolean(writer, "Thursday", Value.Thursday);
                    }

                    if (this.Value.Friday)
                    {                        
                        ReadWriteXmlHelper.WriteBoolean(writer, "Friday", Value.Friday);
                    }

                    if (this.Value.Saturday)
                    {                        
                        ReadWriteXmlHelper.WriteBoolean(writer, "Saturday", Value.Saturday);
                    }

                    if (this.Value.Sunday)
                    {                        
                        ReadWriteXmlHelper.WriteBoolean(writer, "Sunday", Value.Sunday);
                    }
                }
            }
        }
        #endregion
    }
}
