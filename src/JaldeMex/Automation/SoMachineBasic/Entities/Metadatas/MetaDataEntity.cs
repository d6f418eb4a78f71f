/*
 * Collects the whole controller metadata of one project in one object: memory and constant
 * objects, function blocks, POU metadata, devices, watch lists and project-wide settings. The
 * constructor sets the trace time base and creates every collection empty, so a loader can append
 * entries in any order without null checks. The single-object members (GlobalProperties, both
 * cartridges, the serial line IO scanner, MultiOperandRanges) and the two strings are not created
 * here and keep their defaults until assigned, so readers must check them.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.Program;
using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Metadatas
{
    /// <summary>
    /// The controller metadata of a project: symbols, comments and configuration of every object.
    /// </summary>
    public class MetaDataEntity
    {
        public MetaDataEntity()
        {
            // Metadata that never assigns TraceTimeBase keeps Ms1 from here.
            TraceTimeBase = TraceTimeBaseEnum.Ms1;
            Devices = new Collection<DeviceMetadata>();
            MemoryBits = new Collection<MemoryBit>();
            MemoryWords = new Collection<MemoryWord>();
            MemoryDoubleWords = new Collection<MemoryDoubleWord>();
            MemoryFloats = new Collection<MemoryFloat>();
            ConstantWords = new Collection<ConstantWord>();
            ConstantDoubleWords = new Collection<ConstantDoubleWord>();
            ConstantMemoryFloats = new Collection<ConstantFloat>();
            Timers = new Collection<TimerTM>();
            Counters = new Collection<Counter>();
            Registers = new Collection<Register>();
            Drums = new Collection<Drum>();
            ShiftBitRegisters = new Collection<ShiftBitRegister>();
            StepCounters = new Collection<StepCounter>();
            ScheduleBlocks = new Collection<ScheduleBlock>();
            Pids = new Collection<Pid>();
            // Main IL/ladder POUs and subroutines both use PouMetadata, so only the list tells
            // them apart; grafcet POUs go to their own list of GrafcetPouMetadata.
            MastIlLadderPous = new Collection<PouMetadata>();
            Subroutines = new Collection<PouMetadata>();
            FastCounters = new Collection<FastCounter>();
            WatchLists = new Collection<WatchListEntity>();
            GrafcetSteps = new Collection<GrafcetStep>();
            // System bits reuse MemoryBit, so a MemoryBit's role depends on whether it sits in
            // MemoryBits or SystemBits.
            SystemBits = new Collection<MemoryBit>();
            SystemWords = new Collection<SystemWord>();
            MessageBlocks = new Collection<MessageBlock>();
            // Typed by the IFunctionBlock interface, this list can hold blocks of any implementing
            // class, unlike the typed block lists above.
            GenericFunctionBlocks = new Collection<IFunctionBlock>();
            CustomSymbols = new Collection<CustomSymbol>();
            MotionTaskTables = new Collection<MotionTaskTable>();
            // Each GrafcetPouMetadata carries its own node list; a node whose Index is still -1
            // has no index.
            GrafcetIlLadderPous = new Collection<GrafcetPouMetadata>();
            UserFunctionPous = new Collection<UserFunctionPouMetadata>();
            UserFunctionBlockPous = new Collection<UserFunctionBlockPouMetadata>();
            UserFunctionBlocks = new Collection<UserFunctionBlockMetadata>();
            // Each relation links a loop or condition element, by index and program element type,
            // to an int label.
            LoopCondLabelRelations = new Collection<LoopCondLabelRelationMetadata>();
            TempMemoriesRelations = new Collection<TempMemoryRelationMetadata>();
            // Each entry addresses one field by bus coupler, device, module extension and field
            // numbers, all short, and carries a symbol or comment.
            BuscouplerModuleExtensionMetadata = new Collection<BuscouplerModuleExtensionMetadata>();
        }

        public Collection<DeviceMetadata> Devices { get; set; }

        public string ProjectName { get; set; }

        public string ModemReference { get; set; }

        public Collection<MemoryBit> MemoryBits { get; set; }

        public Collection<MemoryWord> MemoryWords { get; set; }

        public Collection<MemoryDoubleWord> MemoryDoubleWords { get; set; }

        public Collection<MemoryFloat> MemoryFloats { get; set; }

        public Collection<ConstantWord> ConstantWords { get; set; }

        public Collection<ConstantDoubleWord> ConstantDoubleWords { get; set; }

        public Collection<ConstantFloat> ConstantMemoryFloats { get; set; }

        public Collection<TimerTM> Timers { get; set; }

        public Collection<Counter> Counters { get; set; }

        public Collection<Register> Registers { get; set; }

        public Collection<Drum> Drums { get; set; }

        public Collection<ShiftBitRegister> ShiftBitRegisters { get; set; }

        public Collection<StepCounter> StepCounters { get; set; }

        public Collection<ScheduleBlock> ScheduleBlocks { get; set; }

        public Collection<Pid> Pids { get; set; }

        public Collection<PouMetadata> MastIlLadderPous { get; set; }

        public Collection<PouMetadata> Subroutines { get; set; }

        public Collection<FastCounter> FastCounters { get; set; }

        public Collection<WatchListEntity> WatchLists { get; set; }

        public Collection<GrafcetStep> GrafcetSteps { get; set; }

        public Collection<MemoryBit> SystemBits { get; set; }

        public Collection<SystemWord> SystemWords { get; set; }

        public GlobalProperties GlobalProperties { get; set; }

        public Collection<MessageBlock> MessageBlocks { get; set; }

        public Collection<IFunctionBlock> GenericFunctionBlocks { get; set; }

        /// <summary>
        /// The cartridges reuse DeviceMetadata but sit outside Devices and stay unset until
        /// assigned.
        /// </summary>
        public DeviceMetadata Cartridge1 { get; set; }

        public DeviceMetadata Cartridge2 { get; set; }

        public Collection<CustomSymbol> CustomSymbols { get; set; }

        public TraceTimeBaseEnum TraceTimeBase { get; set; }

        public Collection<MotionTaskTable> MotionTaskTables { get; set; }

        public Collection<GrafcetPouMetadata> GrafcetIlLadderPous { get; set; }

        /// <summary>
        /// Typed by the IoScannerEntityBase base class, so any derived scanner can be stored; it is
        /// not created here.
        /// </summary>
        public IoScannerEntityBase SerialLineIoScanner { get; set; }

        public Collection<UserFunctionPouMetadata> UserFunctionPous { get; set; }

        public Collection<UserFunctionBlockPouMetadata> UserFunctionBlockPous { get; set; }

        public Collection<UserFunctionBlockMetadata> UserFunctionBlocks { get; set; }

        public Collection<LoopCondLabelRelationMetadata> LoopCondLabelRelations { get; set; }

        public Collection<TempMemoryRelationMetadata> TempMemoriesRelations { get; set; }

        public MultiOperandRangesMetadata MultiOperandRanges { get; set; }

        public Collection<BuscouplerModuleExtensionMetadata> BuscouplerModuleExtensionMetadata { get; set; }
    }
}
