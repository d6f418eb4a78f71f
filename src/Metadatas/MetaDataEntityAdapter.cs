/*
 * Converts a MetaDataEntity to and from XML: it dispatches each child element to a typed reader
 * and writes the entity back as a flat sequence of named child elements. ReadXml walks the
 * children of the current element and maps element names to objects, collections or scalar
 * properties through ReadWriteXmlHelper. It then derives extra CustomSymbol entries from step
 * counter and shift bit register labels, and only then publishes the result in Value. WriteXml
 * runs the reverse path. In metadata mode it first copies custom symbols back into those blocks'
 * label arrays, then emits each section, skipping any section whose version gate CurrentVersion
 * does not pass. Both directions share SerializerProvider, CurrentVersion, IsMetadata and
 * ManagementLevelService from the base class, so one instance's settings decide both the element
 * layout and which fixups run.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities;
using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;
using JaldeMex.Automation.SoMachineBasic.Entities.Program;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Metadatas
{
    /// <summary>
    /// Serializer adapter for MetaDataEntity; the base class supplies the shared provider, version,
    /// mode flag and the Value that ReadXml fills and WriteXml emits.
    /// </summary>
    internal class MetaDataEntityAdapter : SerializerAdapterBase<MetaDataEntity>
    {
        /// <summary>
        /// Only forwards its arguments; version and isMetadata come back as CurrentVersion and
        /// IsMetadata and decide which elements WriteXml emits and which fixups ReadXml applies
        /// after parsing.
        /// </summary>
        public MetaDataEntityAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Builds a new MetaDataEntity from the children of the element the reader is on. The
        /// switch matches element names case-sensitively, and input order does not matter because
        /// each name is dispatched on its own. Single-item tags append one object to a list, plural
        /// tags fill a whole collection, and a few tags overwrite a scalar property, so a repeated
        /// scalar element keeps only the last value read.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            // Value is assigned only at the very end, so if a helper throws partway through, the
            // previous Value stays in place and no half-built entity is published.
            var entity = new MetaDataEntity();

            // An empty element such as <X/> has no children and no end tag, so the else branch
            // just reads past it and the entity keeps its default collections and properties.
            if (!reader.IsEmptyElement)
            {
                // The start tag's name is remembered so the loop can recognise the matching
                // closing tag.
                string endReadingString = reader.Name;
                // Runs until a closing tag with the starting name or the end of input, leaving the
                // reader on that closing tag rather than past it. Every branch must move the
                // reader forward: the helper calls are relied on for the elements they handle, and
                // the default and non-element branches call Read() themselves.
                while (!reader.EOF && (reader.Name != endReadingString || reader.NodeType != XmlNodeType.EndElement))
                {
                    // Text, whitespace, comments and nested end tags fall to the else branch and
                    // are skipped one node at a time.
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "CDW":
                                // This is the single-item pattern used by most cases. Each one
                                // reads one object with no starting instance and casts it with as.
                                // The object is appended only if it is non-null and of the
                                // expected type, so an unreadable or mismatched element adds
                                // nothing to the list.
                                ConstantDoubleWord cDw = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(ConstantDoubleWord)) as ConstantDoubleWord;
                                if (cDw == null)
                                {
                                    continue;
                                }
                                entity.ConstantDoubleWords.Add(cDw);
                                continue;
                            // The CMW tag maps to ConstantFloat and fills ConstantMemoryFloats;
                            // WriteXml writes that same list back under CMW, so the tag and the
                            // type must stay paired in both methods.
                            case "CMW":
                                ConstantFloat cMw = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(ConstantFloat)) as ConstantFloat;
                                if (cMw == null)
                                {
                                    continue;
                                }
                                entity.ConstantMemoryFloats.Add(cMw);
                                continue;
                            case "CW":
                                ConstantWord cW = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(ConstantWord)) as ConstantWord;
                                if (cW == null)
                                {
                                    continue;
                                }
                                entity.ConstantWords.Add(cW);
                                continue;
                            // C is a single Counter, distinct from FC below, which reads a
                            // FastCounter into its own list.
                            case "C":
                                Counter counter = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(Counter)) as Counter;
                                if (counter == null)
                                {
                                    continue;
                                }
                                entity.Counters.Add(counter);
                                continue;
                            // Plural sections such as Devices are read as whole collections
                            // straight into the entity's existing list, with the element type
                            // passed explicitly; this method does no null filtering of its own for
                            // them.
                            case "Devices":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.Devices, typeof(DeviceMetadata));
                                continue;
                            case "D":
                                Drum drum = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(Drum)) as Drum;
                                if (drum == null)
                                {
                                    continue;
                                }
                                entity.Drums.Add(drum);
                                continue;
                            case "FC":
                                FastCounter fastCounter = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(FastCounter)) as FastCounter;
                                if (fastCounter == null)
                                {
                                    continue;
                                }
                                entity.FastCounters.Add(fastCounter);
                                continue;
                            // Function blocks use a dedicated collection reader that takes no
                            // element type, matching WriteFunctionBlocksCollection on the write
                            // side.
                            case "GenericFunctionBlocks":
                                ReadWriteXmlHelper.ReadFunctionBlockCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.GenericFunctionBlocks);
                                continue;
                            case "GrafcetSteps":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.GrafcetSteps, typeof(GrafcetStep));
                                continue;
                            case "MB":
                                MemoryBit mb = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(MemoryBit)) as MemoryBit;
                                if (mb == null)
                                {
                                    continue;
                                }
                                entity.MemoryBits.Add(mb);
                                continue;
                            case "MDW":
                                MemoryDoubleWord mDw = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(MemoryDoubleWord)) as MemoryDoubleWord;
                                if (mDw == null)
                                {
                                    continue;
                                }
                                entity.MemoryDoubleWords.Add(mDw);
                                continue;
                            case "MF":
                                MemoryFloat mf = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(MemoryFloat)) as MemoryFloat;
                                if (mf == null)
                                {
                                    continue;
                                }
                                entity.MemoryFloats.Add(mf);
                                continue;
                            case "MW":
                                MemoryWord mW = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(MemoryWord)) as MemoryWord;
                                if (mW == null)
                                {
                                    continue;
                                }
                                entity.MemoryWords.Add(mW);
                                continue;
                            case "MessageBlocks":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.MessageBlocks, typeof(MessageBlock));
                                continue;
                            case "Pids":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.Pids, typeof(Pid));
                                continue;
                            // The Pous tag fills MastIlLadderPous, while the SR tag below adds
                            // single PouMetadata items to Subroutines; both use the same type but
                            // land in different lists.
                            case "Pous":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.MastIlLadderPous, typeof(PouMetadata));
                                continue;
                            case "UserFunctionPous":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.UserFunctionPous, typeof(UserFunctionPouMetadata));
                                continue;
                            case "UserFunctionBlockPous":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.UserFunctionBlockPous, typeof(UserFunctionBlockPouMetadata));
                                continue;
                            case "UserFunctionBlocks":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.UserFunctionBlocks, typeof(UserFunctionBlockMetadata));
                                continue;
                            // R, SB, SBR and SC below follow the same single-item pattern; SBR and
                            // SC objects are later scanned for labels after the loop ends.
                            case "R":
                                Register register = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(Register)) as Register;
                                if (register == null)
                                {
                                    continue;
                                }
                                entity.Registers.Add(register);
                                continue;
                            case "SB":
                                ScheduleBlock scheduleBlock = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(ScheduleBlock)) as ScheduleBlock;
                                if (scheduleBlock == null)
                                {
                                    continue;
                                }
                                entity.ScheduleBlocks.Add(scheduleBlock);
                                continue;
                            case "SBR":
                                ShiftBitRegister shiftBitRegister = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(ShiftBitRegister)) as ShiftBitRegister;
                                if (shiftBitRegister == null)
                                {
                                    continue;
                                }
                                entity.ShiftBitRegisters.Add(shiftBitRegister);
                                continue;
                            case "SC":
                                StepCounter stepCounter = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(StepCounter)) as StepCounter;
                                if (stepCounter == null)
                                {
                                    continue;
                                }
                                entity.StepCounters.Add(stepCounter);
                                continue;
                            // SR is read as PouMetadata and stored in Subroutines, mirrored by the
                            // SR loop in WriteXml.
                            case "SR":
                                PouMetadata pouMetadata = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(PouMetadata)) as PouMetadata;
                                if (pouMetadata == null)
                                {
                                    continue;
                                }
                                entity.Subroutines.Add(pouMetadata);
                                continue;
                            case "SystemBits":
                                // System bits are read with MemoryBit as the element type and may
                                // then have their addresses rewritten below.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.SystemBits, typeof(MemoryBit));
                                // The rename runs only for documents whose version is strictly
                                // above the Nyx project version; at or below it, the addresses are
                                // kept exactly as read.
                                if (!(this.CurrentVersion > this.ManagementLevelService.GetProjectVersion(ManagementLevel.Nyx)))
                                {
                                    continue;
                                }
                                foreach (MemoryBit systemBit in entity.SystemBits)
                                {
                                    // Replace swaps every capital M in the address, not only the
                                    // first, so %M10 becomes %S10; the MemoryBit objects in
                                    // SystemBits are changed in place.
                                    systemBit.Address = systemBit.Address.Replace("M", "S");
                                }
                                continue;
                            case "SystemWords":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.SystemWords, typeof(SystemWord));
                                continue;
                            // Symbols read here come first in the list, and the entries
                            // synthesised from step counters and shift bit registers after the
                            // loop are appended behind them.
                            case "CustomSymbols":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.CustomSymbols, typeof(CustomSymbol));
                                continue;
                            case "BuscouplerModuleExtension":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.BuscouplerModuleExtensionMetadata, typeof(BuscouplerModuleExtensionMetadata));
                                continue;
                            case "T":
                                TimerTM timer = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(TimerTM)) as TimerTM;
                                if (timer == null)
                                {
                                    continue;
                                }
                                entity.Timers.Add(timer);
                                continue;
                            case "WL":
                                // WL and MT are read at any document version, although WriteXml
                                // only writes MT above v4_2.
                                WatchListEntity watchList = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(WatchListEntity)) as WatchListEntity;
                                if (watchList == null)
                                {
                                    continue;
                                }
                                entity.WatchLists.Add(watchList);
                                continue;
                            case "MT":
                                MotionTaskTable motionTaskTable = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(MotionTaskTable)) as MotionTaskTable;
                                if (motionTaskTable == null)
                                {
                                    continue;
                                }
                                entity.MotionTaskTables.Add(motionTaskTable);
                                continue;
                            case "GrafcetPous":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.GrafcetIlLadderPous, typeof(GrafcetPouMetadata));
                                continue;
                            case "SerialLineIoScanner":
                                // Read as the concrete SerialLineIoScannerEntity but stored
                                // through its base type; a result of another type leaves the
                                // property null.
                                entity.SerialLineIoScanner = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(SerialLineIoScannerEntity)) as IoScannerEntityBase;
                                continue;
                            case "LoopCondLabelRelations":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.LoopCondLabelRelations, typeof(LoopCondLabelRelationMetadata));
                                continue;
                            case "TempMemoriesRelations":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.TempMemoriesRelations, typeof(TempMemoryRelationMetadata));
                                continue;
                            case "GlobalProperties":
                                // Unlike the list cases, these scalar reads pass the property's
                                // current value as the starting instance. The result is assigned
                                // back even when it is null, so a failed or mismatched read clears
                                // the property instead of leaving its earlier value.
                                entity.GlobalProperties = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.GlobalProperties, typeof(GlobalProperties)) as GlobalProperties;
                                continue;
                            case "Cartridge1":
                                entity.Cartridge1 = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.Cartridge1, typeof(DeviceMetadata)) as DeviceMetadata;
                                continue;
                            case "Cartridge2":
                                entity.Cartridge2 = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.Cartridge2, typeof(DeviceMetadata)) as DeviceMetadata;
                                continue;
                            case "ModemReference":
                                // Plain string scalars; a second ModemReference or ProjectName
                                // element overwrites the first.
                                entity.ModemReference = ReadWriteXmlHelper.ReadString(reader);
                                continue;
                            case "ProjectName":
                                entity.ProjectName = ReadWriteXmlHelper.ReadString(reader);
                                continue;
                            case "TraceTimeBase":
                                // Ms1 is handed to ReadEnum as the default value for this field.
                                entity.TraceTimeBase = ReadWriteXmlHelper.ReadEnum(reader, TraceTimeBaseEnum.Ms1);
                                continue;
                            case "MultiOperandRanges":
                                entity.MultiOperandRanges = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, entity.MultiOperandRanges, typeof(MultiOperandRangesMetadata)) as MultiOperandRangesMetadata;
                                continue;
                            // Unknown names get a single Read(), which moves to the element's
                            // first child rather than over its whole subtree. Children of an
                            // unknown element are then examined by this same switch.
                            default:
                                reader.Read();
                                continue;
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
                // Steps past the empty element so the reader ends after it.
                reader.Read();
            }

            // In v4.0 label symbols where stored without indexes in the StepCounter Block object.
            // From v4.1 we store the labels with index and also some custom symbols for the same block. 
            // Here we complete these custom symbols based on the label symbols after the entire document was parsed
            foreach (StepCounter sc in entity.StepCounters)
            {
                // A block gets generated custom symbols when its own Symbol is null or empty, or
                // when the document predates the v4_0_0 project version. Each label's position in
                // StepSymbols becomes the address suffix. For example, Address %SC2 with
                // StepSymbols [a, null, c] adds %SC2.0 = a and %SC2.2 = c.
                if (string.IsNullOrEmpty(sc.Symbol) || CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.v4_0_0))
                {
                    // i is the label's position in the array, not the number of symbols added so
                    // far.
                    int i = 0;
                    foreach (string symbol in sc.StepSymbols)
                    {
                        if (!string.IsNullOrEmpty(symbol))
                        {
                            entity.CustomSymbols.Add(new CustomSymbol
                            {
                                Address = string.Format("{0}.{1}", sc.Address, i),
                                Symbol = symbol
                            });
                        }
                        // Incremented for empty labels too, so the labels after them keep their
                        // original positions.
                        i++;
                    }
                }
            }

            // In v4.0 label symbols where stored without indexes in the ShiftBitRegister Block object.
            // From v4.1 we store the labels with index and also some custom symbols for the same block. 
            // Here we complete these custom symbols based on the label symbols after the entire document was parsed
            foreach (ShiftBitRegister sbr in entity.ShiftBitRegisters)
            {
                // Same rule as for step counters, using BitSymbols: for %SBR1 with BitSymbols
                // [null, x], only %SBR1.1 = x is added.
                if (string.IsNullOrEmpty(sbr.Symbol) || CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.v4_0_0))
                {
                    int i = 0;
                    foreach (string symbol in sbr.BitSymbols)
                    {
                        if (!string.IsNullOrEmpty(symbol))
                        {
                            entity.CustomSymbols.Add(new CustomSymbol
                            {
                                Address = string.Format("{0}.{1}", sbr.Address, i),
                                Symbol = symbol
                            });
                        }
                        i++;
                    }
                }
            }

            // Published only after parsing and symbol generation have both finished.
            this.Value = entity;
        }



        /// <summary>
        /// Writes only the entity's child elements; no start or end tag for the entity itself is
        /// written here. The order is fixed, and several sections depend on version gates and on
        /// IsMetadata.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            // With no Value, nothing at all is written, not even empty sections.
            if (this.Value == null)
            {
                return;
            }
            // In metadata mode, the label arrays of shift bit registers and step counters are
            // refreshed from CustomSymbols before writing. These changes stay on the entity's
            // objects after the call returns.
            if (this.IsMetadata)
            {
                /// THis is the code that regenerates the step symbols from custom symbols 
                /// Needed from now since we keep the symbol list only in the backup, after at 
                /// reload we read only custom symbols, and we need to adjust the list of steps
                foreach (CustomSymbol customSymbol in this.Value.CustomSymbols)
                {
                    // The %SBR test comes first; an address containing neither %SBR nor %SC is
                    // ignored by this loop.
                    if (customSymbol.Address.Contains("%SBR"))
                    {
                        int index;
                        // Two numbers come from the same address: the last index picks the slot in
                        // the label array, and the first index rebuilds the block address. Both
                        // parses must succeed, or the symbol is skipped.
                        if (AddressParser.ExtractLastIndexFromVariable(customSymbol.Address, out index))
                        {
                            int start;
                            if (AddressParser.ExtractIndexFromVariable(customSymbol.Address, out start))
                            {
                                // The key is formatted with the invariant culture and compared
                                // with string.Equals, which is ordinal and case-sensitive, so a
                                // block whose Address differs in case or formatting is not
                                // matched.
                                string shiftBitRegisterAddress = string.Format(CultureInfo.InvariantCulture, "%SBR{0}", start);
                                ShiftBitRegister shiftBitRegister =
                                    this.Value.ShiftBitRegisters.FirstOrDefault(e => e.Address.Equals(shiftBitRegisterAddress));

                                // A symbol naming a block that is not in the list is skipped;
                                // otherwise the first block with that exact address receives it.
                                if (shiftBitRegister != null)
                                {
                                    // The slot is overwritten in place, so when two custom symbols
                                    // share an address, the later one in the list wins.
                                    shiftBitRegister.BitSymbols[index] = customSymbol.Symbol;
                                }
                            }
                        }
                    }
                    else if (customSymbol.Address.Contains("%SC"))
                    {
                        // Same steps for step counters, filling StepSymbols and matching blocks by
                        // the rebuilt %SC key.
                        int index;
                        if (AddressParser.ExtractLastIndexFromVariable(customSymbol.Address, out index))
                        {
                            int start;
                            if (AddressParser.ExtractIndexFromVariable(customSymbol.Address, out start))
                            {
                                // Built like the shift bit register key; for example, a start
                                // index of 2 gives %SC2.
                                string stepCounterAddress = string.Format(CultureInfo.InvariantCulture, "%SC{0}", start);
                                StepCounter stepCounter =
                                    this.Value.StepCounters.FirstOrDefault(e => e.Address.Equals(stepCounterAddress));

                                if (stepCounter != null)
                                {
                                    stepCounter.StepSymbols[index] = customSymbol.Symbol;
                                }
                            }
                        }
                    }
                }
                // End code for SBR / SC symbols
            }





            // ReadXml dispatches by element name, so this writing order does not need to follow
            // the order of its switch cases.
            ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Devices", this.Value.Devices);
            ReadWriteXmlHelper.WriteString(writer, "ProjectName", this.Value.ProjectName);
            ReadWriteXmlHelper.WriteString(writer, "ModemReference", this.Value.ModemReference);


            // Single-item lists are written as one element per entry, using the tags ReadXml
            // switches on; renaming a tag here requires the same change in the matching read case.
            foreach (MemoryBit mb in this.Value.MemoryBits)
            {
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "MB", mb);
            }
            foreach (MemoryWord mw in this.Value.MemoryWords)
            {
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "MW", mw);
            }
            foreach (MemoryDoubleWord mdw in this.Value.MemoryDoubleWords)
            {
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "MDW", mdw);
            }
            foreach (MemoryFloat mf in this.Value.MemoryFloats)
            {
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "MF", mf);
            }

            foreach (ConstantWord cw in this.Value.ConstantWords)
            {
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "CW", cw);
            }
            foreach (ConstantDoubleWord cdw in this.Value.ConstantDoubleWords)
            {
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "CDW", cdw);
            }
            foreach (ConstantFloat cmw in this.Value.ConstantMemoryFloats)
            {
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "CMW", cmw);
            }

            foreach (TimerTM t in this.Value.Timers)
            {
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "T", t);
            }
            foreach (Counter c in this.Value.Counters)
            {
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "C", c);
            }
            foreach (Register r in this.Value.Registers)
            {
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "R", r);
            }
            foreach (Drum d in this.Value.Drums)
            {
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "D", d);
            }

            // In metadata mode, these SBR and SC objects already carry the labels just copied in
            // from custom symbols.
            foreach (var item in this.Value.ShiftBitRegisters)
            {
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "SBR", item);
            }
            foreach (var item in this.Value.StepCounters)
            {
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "SC", item);
            }
            foreach (var item in this.Value.ScheduleBlocks)
            {
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "SB", item);
            }
            // Pids and Pous are written as whole collections under one section name each, which
            // matches the collection reads in ReadXml.
            ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Pids", this.Value.Pids);
            ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Pous", this.Value.MastIlLadderPous);

            foreach (var item in this.Value.Subroutines)
            {
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "SR", item);
            }
            
            foreach (var item in this.Value.FastCounters)
            {
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "FC", item);
            }
            foreach (var item in this.Value.WatchLists)
            {
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "WL", item);
            }

            ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "GrafcetSteps", this.Value.GrafcetSteps);
            // System bits are written with whatever addresses the entity holds; the M-to-S rename
            // happens only when reading.
            ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "SystemBits", this.Value.SystemBits);
            ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "SystemWords", this.Value.SystemWords);
            ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "GlobalProperties", this.Value.GlobalProperties);
            ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "MessageBlocks", this.Value.MessageBlocks);
            // Equivalent to !IsMetadata || CurrentVersion > Mimas: outside metadata mode these
            // three sections are always written, and in metadata mode only for versions past
            // Mimas.
            if (!this.IsMetadata || (this.IsMetadata && this.CurrentVersion > this.ManagementLevelService.GetProjectVersion(ManagementLevel.Mimas)))
            {
                ReadWriteXmlHelper.WriteFunctionBlocksCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "GenericFunctionBlocks", this.Value.GenericFunctionBlocks);
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Cartridge1", this.Value.Cartridge1);
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Cartridge2", this.Value.Cartridge2);
            }

            // Custom symbols follow the same pattern with the Nyx threshold, which is also the
            // threshold ReadXml uses to rename system bits.
            if (!this.IsMetadata || (this.IsMetadata && this.CurrentVersion > this.ManagementLevelService.GetProjectVersion(ManagementLevel.Nyx)))
            {
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "CustomSymbols", this.Value.CustomSymbols);
            }

            // From here the gates apply in both modes. The comparison is strict, so TraceTimeBase
            // is left out when CurrentVersion equals the v4_0_0 project version itself.
            if (this.CurrentVersion > this.ManagementLevelService.GetProjectVersion(ManagementLevel.v4_0_0))
            {
                ReadWriteXmlHelper.WriteEnum(writer, "TraceTimeBase", this.Value.TraceTimeBase);
            }

            // Also strict: motion task tables are written only above v4_2, while the later gates
            // use >= and include their own version.
            if (this.CurrentVersion > this.ManagementLevelService.GetProjectVersion(ManagementLevel.v4_2))
            {
                foreach (MotionTaskTable item in this.Value.MotionTaskTables)
                {
                    ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "MT", item);
                }
            }
            // Grafcet POUs are included starting at the v4_2_0_P2 version itself.
            if (this.CurrentVersion >= this.ManagementLevelService.GetProjectVersion(ManagementLevel.v4_2_0_P2))
            {
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "GrafcetPous", this.Value.GrafcetIlLadderPous);
            }
            if (this.CurrentVersion >= this.ManagementLevelService.GetProjectVersion(ManagementLevel.v4_3))
            {
                // From v4_3 on, the call is made even when SerialLineIoScanner is null.
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "SerialLineIoScanner", this.Value.SerialLineIoScanner);
            }

            // V4.4
            if (this.CurrentVersion >= this.ManagementLevelService.GetProjectVersion(ManagementLevel.v4_4))
            {
                // The five v4.4 sections are written together under one gate, although ReadXml
                // accepts each of them at any version.
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "UserFunctionPous", this.Value.UserFunctionPous);
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "UserFunctionBlockPous", this.Value.UserFunctionBlockPous);
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "UserFunctionBlocks", this.Value.UserFunctionBlocks);
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "LoopCondLabelRelations", this.Value.LoopCondLabelRelations);
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "TempMemoriesRelations", this.Value.TempMemoriesRelations);
            }

            // V4.5
            if (this.CurrentVersion >= this.ManagementLevelService.GetProjectVersion(ManagementLevel.v4_5))
            {
                // Written from v4_5 on; ReadXml reads it back using the existing property value as
                // the starting instance.
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "MultiOperandRanges", this.Value.MultiOperandRanges);
            }

            // V5.0
            if (this.CurrentVersion >= this.ManagementLevelService.GetProjectVersion(ManagementLevel.v5_0))
            {
                // The last section written, only for v5_0 and later; the read side stores it in
                // BuscouplerModuleExtensionMetadata.
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "BuscouplerModuleExtension", this.Value.BuscouplerModuleExtensionMetadata);
            }
        }
    }
}
