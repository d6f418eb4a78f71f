/*
 * Builds one MetaDataEntity with entries in its device, memory, constant, function block, program
 * unit, user function, watch list and relation collections. Create first sets the scalar
 * properties and global properties, then adds entries collection by collection. It hands the
 * controller device to Device, the IL/Ladder, subroutine and Grafcet units to AddPous, and the
 * user function definitions and the block instance to AddUserFunctions. Most collections get a
 * single entry, and each address follows the rule in the class summary: it is rebuilt from Index.
 */
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;
using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.UserDefineFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.Program;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;

namespace PersistenceLayer.Tests.Samples
{
    /// <summary>
    /// Controller metadata holding every kind that MetaDataEntityAdapter writes, with values other
    /// than the defaults. Metadata carries no addresses of memory objects and blocks: the reader
    /// rebuilds them from Index, so each address here is the one its Index gives; PLC objects of one
    /// collection are placed by Index on reading, so they have distinct indexes.
    /// </summary>
    internal static class SampleMetadata
    {
        /// <summary>
        /// A new entity is built on every call, so tests can change the result without affecting
        /// one another.
        /// </summary>
        public static MetaDataEntity Create()
        {
            // Cartridge1 and Cartridge2 have different names, so if the two slots were swapped
            // during reading, a comparison would show it.
            var entity = new MetaDataEntity
            {
                ProjectName = "Sample",
                ModemReference = "MDM-1",
                TraceTimeBase = TraceTimeBaseEnum.Ms1,
                GlobalProperties = new GlobalProperties
                {
                    UserInformations = new UserInformations { LastName = "Doe" },
                    CompanyInformations = new CompanyInformations { Name = "Company" },
                    KeepModbusParameters = true
                },
                Cartridge1 = new DeviceMetadata { Name = "Cartridge1" },
                Cartridge2 = new DeviceMetadata { Name = "Cartridge2" },
                SerialLineIoScanner = new SerialLineIoScannerEntity(),
                MultiOperandRanges = new MultiOperandRangesMetadata { MultiFbAllowed = true, MultiOperandInUdfbPouRangeAllowed = true }
            };
            entity.Devices.Add(Device());
            // The address follows the Index in each case: Index 2 gives %MW2, Index 4 gives %MD4
            // and Index 6 gives %MF6.
            entity.MemoryBits.Add(new MemoryBit { Index = 1, Address = "%M1", Symbol = "Bit", Comment = "A bit" });
            entity.MemoryWords.Add(new MemoryWord { Index = 2, Address = "%MW2", Symbol = "Word" });
            entity.MemoryDoubleWords.Add(new MemoryDoubleWord { Index = 4, Address = "%MD4", Symbol = "DoubleWord" });
            entity.MemoryFloats.Add(new MemoryFloat { Index = 6, Address = "%MF6", Symbol = "Float" });
            // The constant values include 70000, which does not fit in 16 bits, and 1.5, which has
            // a fraction.
            entity.ConstantWords.Add(new ConstantWord { Index = 1, Address = "%KW1", Symbol = "KWord", Value = 7 });
            entity.ConstantDoubleWords.Add(new ConstantDoubleWord { Index = 2, Address = "%KD2", Symbol = "KDouble", Value = 70000 });
            entity.ConstantMemoryFloats.Add(new ConstantFloat { Index = 4, Address = "%KF4", Symbol = "KFloat", Value = 1.5f });
            entity.Timers.Add(new TimerTM { Index = 3, Address = "%TM3", Symbol = "Timer", Preset = 12 });
            entity.Counters.Add(new Counter { Index = 1, Address = "%C1", Symbol = "Counter", Preset = 5 });
            entity.Registers.Add(new Register { Index = 1, Address = "%R1", Symbol = "Fifo" });
            entity.Drums.Add(new Drum { Index = 1, Address = "%DR1", Symbol = "Drum", StepsNumber = 3 });
            entity.ShiftBitRegisters.Add(new ShiftBitRegister { Index = 1, Address = "%SBR1", Symbol = "Shift" });
            entity.StepCounters.Add(new StepCounter { Index = 1, Address = "%SC1", Symbol = "Steps" });
            // The schedule block sets Configured, Monday and OutputBit, so settings beyond the
            // identity fields are carried too.
            entity.ScheduleBlocks.Add(new ScheduleBlock { Index = 1, Address = "%SCH1", Symbol = "Schedule", Configured = true, Monday = true, OutputBit = "%M9" });
            entity.Pids.Add(new Pid { Index = 1, Address = "PID 1", Symbol = "Loop", Setpoint = "%MW20" });
            entity.FastCounters.Add(new FastCounter { Index = 1, Address = "%FC1", Symbol = "Fast", Preset = 9 });
            entity.MessageBlocks.Add(new MessageBlock { Index = 1, Address = "%MSG1", Symbol = "Message" });
            // These addresses are the name constant with the Index appended by string
            // concatenation, so Index 1 gives the constant followed by "1".
            entity.MotionTaskTables.Add(new MotionTaskTable { Index = 1, Address = PlcObjectNameConstants.MotionTaskTableNameConstant + 1, Symbol = "Motion" });
            entity.GenericFunctionBlocks.Add(new McPowerPto { Index = 1, Address = "%MC_Power_PTO1", Symbol = "Power" });
            entity.GrafcetSteps.Add(new GrafcetStep { Index = 2, Address = PlcObjectNameConstants.GrafcetStepNameConstant + 3, Symbol = "Step" });
            // System bits reuse the MemoryBit type, here with an %S address.
            entity.SystemBits.Add(new MemoryBit { Index = 5, Address = "%S5", Symbol = "SystemBit" });
            entity.SystemWords.Add(new SystemWord { Index = 6, Address = PlcObjectNameConstants.SystemWordNameConstant + 6, Symbol = "SystemWord" });
            // The first custom symbol keeps its default Index and the second sets Index 1, so the
            // two entries still have different indexes.
            entity.CustomSymbols.Add(new CustomSymbol { Address = "%SBR1.3", Symbol = "ShiftBit3", Comment = "Bit 3" });
            entity.CustomSymbols.Add(new CustomSymbol { Index = 1, Address = "%SC1.2", Symbol = "Step2" });
            var watchList = new WatchListEntity { Name = "Watch" };
            // The watch item points at %MW2, the same address as the memory word added above.
            watchList.WatchListItemEntities.Add(new WatchListItemEntity { Address = "%MW2", IsTraced = true });
            entity.WatchLists.Add(watchList);
            AddPous(entity);
            AddUserFunctions(entity);
            // The relation sets Label, Index and Type to values that all differ, so a mix-up
            // between fields would show.
            entity.LoopCondLabelRelations.Add(new LoopCondLabelRelationMetadata { Label = 3, Index = 4, Type = ProgramElementTypes.Counter });
            // Two temporary addresses are tied to rung 1 of section 2.
            var tempMemories = new TempMemoryRelationMetadata { SectionNumber = 2, RungIndex = 1 };
            tempMemories.TempMemoryAddress.Add("%MW100");
            tempMemories.TempMemoryAddress.Add("%MW101");
            entity.TempMemoriesRelations.Add(tempMemories);
            // The four address parts are set to 1 through 4, so each part has its own value.
            entity.BuscouplerModuleExtensionMetadata.Add(new BuscouplerModuleExtensionMetadata
            {
                AddressBC = 1, AddressDevice = 2, AddressModuleExtension = 3, AddressField = 4, Symbol = "Field", Comment = "Field comment"
            });
            return entity;
        }

        /// <summary>
        /// The controller device gets one entry in each I/O, counter, pulse and network collection.
        /// Its indexes follow the address suffix, for example %I0.3 with Index 3.
        /// </summary>
        private static DeviceMetadata Device()
        {
            var device = new DeviceMetadata
            {
                Name = "Controller",
                InputModule = new DynamiqueEnumType { Value = 3, Name = "TM3DI8" },
                OutputModule = new DynamiqueEnumType { Value = 4, Name = "TM3DQ8" }
            };
            device.AnalogInput.Add(new AnalogIO { Index = 1, Address = "%IW0.1", Symbol = "Level", IsInput = true, Maximum = 1000, Units = "mm" });
            device.AnalogInputStatus.Add(new AnalogIoStatus { Index = 1, Address = "%IWS0.1", Symbol = "LevelStatus" });
            device.AnalogOutput.Add(new AnalogIO { Index = 2, Address = "%QW0.2", Symbol = "Valve", FallbackValue = 3 });
            device.AnalogOutputStatus.Add(new AnalogIoStatus { Index = 2, Address = "%QWS0.2", Symbol = "ValveStatus" });
            device.DigitalInputs.Add(new DiscretInput { Index = 3, Address = "%I0.3", Symbol = "Start", Latched = true });
            device.DigitalOutputs.Add(new DiscretOutput { Index = 4, Address = "%Q0.4", Symbol = "Motor", FallbackValue = true });
            // The counter uses Index 0 and two thresholds that are left at their defaults, so only
            // the number of thresholds, two, differs from an empty list.
            var counter = new HighSpeedCounter { Index = 0, Address = "%HSC0", Symbol = "Encoder", Preset = 100 };
            counter.Thresholds.Add(new Threshold());
            counter.Thresholds.Add(new Threshold());
            device.HighSpeedCounters.Add(counter);
            device.PulseTrainOutputs.Add(new PulseTrainOutput { Index = 1, Address = "%PLS1", Symbol = "Pulse", Preset = 50 });
            device.InputAssemblys.Add(new NetworkObject { Index = 1, Address = "%IWE1", Symbol = "InAssembly" });
            device.OutputAssemblys.Add(new NetworkObject { Index = 2, Address = "%QWE2", Symbol = "OutAssembly" });
            device.InputRegisters.Add(new NetworkObject { Index = 3, Address = "%QWM3", Symbol = "InRegister" });
            device.HoldingRegisters.Add(new NetworkObject { Index = 4, Address = "%IWM4", Symbol = "Holding" });
            return device;
        }

        /// <summary>
        /// Adds one Mast IL/Ladder unit with one rung and one line comment, one subroutine
        /// identified by SrNumber 2, and one Grafcet chart with a single transition node at row 2,
        /// column 3.
        /// </summary>
        private static void AddPous(MetaDataEntity entity)
        {
            var rung = new RungMetadata { RungIndex = 1, Name = "Rung", MainComment = "Main" };
            rung.Comments.Add(new ObjectMetadata { Index = 2, Coment = "Line", Symbol = "Sym" });
            var pou = new PouMetadata { Name = "Main", Comment = "Main POU", SectionNumber = 1 };
            pou.Rungs.Add(rung);
            entity.MastIlLadderPous.Add(pou);
            entity.Subroutines.Add(new PouMetadata { Name = "Sub", SrNumber = 2 });
            var grafcet = new GrafcetPouMetadata { GrafcetNumber = 1, Name = "Chart", Comment = "Chart comment" };
            grafcet.GrafcetNodePouMetadatas.Add(new GrafcetNodePouMetadata { Name = "T1", IsTransition = true, Row = 2, Column = 3, Index = 4 });
            entity.GrafcetIlLadderPous.Add(grafcet);
        }

        /// <summary>
        /// Adds a user function definition, a user function block definition, and an instance of
        /// that block. The instance refers to the block by name and by index: "Udfb" with UdfbIndex
        /// 1, matching the definition's UdfbPouIndex of 1.
        /// </summary>
        private static void AddUserFunctions(MetaDataEntity entity)
        {
            var function = new UserFunctionPouMetadata { Name = "Udf", PouIndex = 1, SectionNumber = 3, Description = "Function", Password = "pw", Comment = "Udf comment", Depth = 2 };
            function.UserFunctionObjects.Add(new UserFunctionWordObject { Index = 1, Address = "%UF1", Symbol = "Param" });
            entity.UserFunctionPous.Add(function);

            var blockPou = new UserFunctionBlockPouMetadata { Name = "Udfb", SectionNumber = 4, Description = "Block", Password = "pw2", Comment = "Udfb comment", UdfbPouIndex = 1, Depth = 3 };
            blockPou.UserFunctionObjects.Add(new UserFunctionWordObject { Index = 2, Address = "%UF2", Symbol = "Local" });
            // The template block uses %TM0, which is the same TemplateAddress that the instance's
            // local timer points back to further down.
            blockPou.TemplateFunctionBlocks.Add(new TemplateFunctionBlock { Index = 1, Symbol = "Template", TemplateAddress = "%TM0", Type = ProgramElementTypes.TimerTm });
            blockPou.Inputs.Add(new UserDefineFunctionBlockInput { Index = 1, Name = "In" });
            blockPou.Outputs.Add(new UserDefineFunctionBlockOutput { Index = 1, Name = "Out" });
            // Indexes 1 to 4 are used by the definitions' objects, and the instance below uses 5
            // to 7, so no object index appears in both.
            blockPou.InputObjects.Add(new UserFunctionWordObject { Index = 3, Address = "%UF3", Symbol = "InObject" });
            blockPou.OutputObjects.Add(new UserFunctionWordObject { Index = 4, Address = "%UF4", Symbol = "OutObject" });
            entity.UserFunctionBlockPous.Add(blockPou);

            // The instance's address, %UDFB2, is built from its Index, 2.
            var block = new UserFunctionBlockMetadata { UserDefineFunctionPouName = "Udfb", UdfbIndex = 1, Index = 2, Address = "%UDFB2", Symbol = "BlockInstance", Comment = "Instance" };
            block.UserFunctionObjects.Add(new UserFunctionWordObject { Index = 7, Address = "%UF7", Symbol = "InstanceLocal" });
            block.Inputs.Add(new UserDefineFunctionBlockInput { Index = 2, Name = "InstanceInput" });
            block.Outputs.Add(new UserDefineFunctionBlockOutput { Index = 2, Name = "InstanceOutput" });
            block.InputObjects.Add(new UserFunctionWordObject { Index = 5, Address = "%UF5", Symbol = "InstanceIn" });
            block.OutputObjects.Add(new UserFunctionWordObject { Index = 6, Address = "%UF6", Symbol = "InstanceOut" });
            // The local timer links its own address, %TM7, to the template address %TM0 and has
            // the same element type as the template.
            block.LocalFBInternalObjects.Add(new InstanceFunctionBlock { Index = 1, Symbol = "LocalTimer", InstanceAddress = "%TM7", TemplateAddress = "%TM0", Type = ProgramElementTypes.TimerTm });
            entity.UserFunctionBlocks.Add(block);
        }
    }
}
