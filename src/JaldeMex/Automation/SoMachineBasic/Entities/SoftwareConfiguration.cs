/*
 * Holds the program side of a project as one mutable model: the POU lists, the PLC object lists,
 * one memory allocation per object family, and the task and CPU settings. The constructor makes
 * every collection and configuration object non-null. This lets loaders and tests add to them at
 * once. AllSubroutines gives a lazy view over the three subroutine lists.
 * InitializePouRungIdsAndIndexes walks that view together with the mast and user POU lists to give
 * ids and rung positions. It reads whatever the collections hold when it runs, so it belongs after
 * the POUs and rungs have been filled in.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.UserDefineFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.Program;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;

namespace JaldeMex.Automation.SoMachineBasic.Entities
{
    /// <summary>
    /// The software side of the project: POUs, PLC objects, function blocks, watch lists, memory allocations and task settings.
    /// </summary>
    public class SoftwareConfiguration
    {
        /// <summary>
        /// Only the buffer sizes are left out here, so InstListBufferSize and ProgramBufferSize
        /// start at 0 until something sets them.
        /// </summary>
        public SoftwareConfiguration()
        {
            MastPous = new Collection<ProgramOrganizationUnits>();
            PeriodicPous = new Collection<PeriodicPou>();
            EventPous = new Collection<EventPou>();
            FreePous = new Collection<FreePou>();
            WatchLists = new Collection<WatchListEntity>();

            // Each family gets its own new MemoryAllocationEntity, so changing one allocation
            // never changes another.
            ConstantWordsMemoryAllocation = new MemoryAllocationEntity();
            MemoryBitsMemoryAllocation = new MemoryAllocationEntity();
            MemoryWordsMemoryAllocation = new MemoryAllocationEntity();
            TimersMemoryAllocation = new MemoryAllocationEntity();
            CountersMemoryAllocation = new MemoryAllocationEntity();
            RegistersMemoryAllocation = new MemoryAllocationEntity();
            DrumsMemoryAllocation = new MemoryAllocationEntity();
            SbrsMemoryAllocation = new MemoryAllocationEntity();
            ScsMemoryAllocation = new MemoryAllocationEntity();
            FcsMemoryAllocation = new MemoryAllocationEntity();
            SchsMemoryAllocation = new MemoryAllocationEntity();
            HscsMemoryAllocation = new MemoryAllocationEntity();
            PtosMemoryAllocation = new MemoryAllocationEntity();

            // System bits use the same MemoryBit type as MemoryBits, so only the collection that
            // holds an object tells the two apart.
            MemoryBits = new Collection<MemoryBit>();
            SystemBits = new Collection<MemoryBit>();
            SystemWords = new Collection<SystemWord>();
            GrafcetSteps = new Collection<GrafcetStep>();
            MemoryWords = new Collection<MemoryWord>();
            MemoryDoubleWords = new Collection<MemoryDoubleWord>();
            MemoryFloats = new Collection<MemoryFloat>();
            ConstantWords = new Collection<ConstantWord>();
            ConstantDoubleWords = new Collection<ConstantDoubleWord>();
            ConstantMemoryFloats = new Collection<ConstantFloat>();
            CustomSymbols = new Collection<CustomSymbol>();
            Timers = new Collection<TimerTM>();
            Counters = new Collection<Counter>();
            FastCounters = new Collection<FastCounter>();
            Registers = new Collection<Register>();
            Drums = new Collection<Drum>();
            ShiftBitRegisters = new Collection<ShiftBitRegister>();
            StepCounters = new Collection<StepCounter>();
            ScheduleBlocks = new Collection<ScheduleBlock>();
            Pids = new Collection<Pid>();
            MessageBlocks = new Collection<MessageBlock>();
            FunctionBlocks = new Collection<IFunctionBlock>();
            MotionTaskTables = new Collection<MotionTaskTable>();

            FastTask = new FastTaskConfiguration();
            MastTask = new MastTaskConfiguration();
            CpuBehavior = new CpuBehaviorConfiguration();
            // The one enum given an explicit start value in this constructor.
            TraceTimeBase = TraceTimeBaseEnum.Millisecond;

            UserFunctionPous = new Collection<UserFunctionPou>();
            UserFunctionBlockPous = new Collection<UserFunctionBlockPou>();
            UserDefineFunctionBlocks = new Collection<UserDefineFunctionBlock>();
        }

        /// <summary>
        /// Typed as the POU base class, so the list can hold POUs of different kinds;
        /// InitializePouRungIdsAndIndexes checks each one's runtime type.
        /// </summary>
        public Collection<ProgramOrganizationUnits> MastPous { get; set; }

        public Collection<PeriodicPou> PeriodicPous { get; set; }

        public Collection<EventPou> EventPous { get; set; }

        public Collection<FreePou> FreePous { get; set; }

        /// <summary>
        /// The periodic, event and free subroutines, in that order.
        /// </summary>
        public IEnumerable<Subroutine> AllSubroutines
        {
            // The Cast turns the periodic list into IEnumerable<Subroutine>, so the event and free
            // lists can be appended through covariance. The sequence is lazy and always reflects
            // the current collections, but the getter throws if any of the three has been set to
            // null.
            get { return PeriodicPous.Cast<Subroutine>().Concat(EventPous).Concat(FreePous); }
        }

        public Collection<WatchListEntity> WatchLists { get; set; }

        public MemoryAllocationEntity ConstantWordsMemoryAllocation { get; set; }

        public MemoryAllocationEntity MemoryBitsMemoryAllocation { get; set; }

        public MemoryAllocationEntity MemoryWordsMemoryAllocation { get; set; }

        public MemoryAllocationEntity TimersMemoryAllocation { get; set; }

        public MemoryAllocationEntity CountersMemoryAllocation { get; set; }

        public MemoryAllocationEntity RegistersMemoryAllocation { get; set; }

        public MemoryAllocationEntity DrumsMemoryAllocation { get; set; }

        public MemoryAllocationEntity SbrsMemoryAllocation { get; set; }

        public MemoryAllocationEntity ScsMemoryAllocation { get; set; }

        public MemoryAllocationEntity FcsMemoryAllocation { get; set; }

        public MemoryAllocationEntity SchsMemoryAllocation { get; set; }

        public MemoryAllocationEntity HscsMemoryAllocation { get; set; }

        public MemoryAllocationEntity PtosMemoryAllocation { get; set; }

        public Collection<MemoryBit> MemoryBits { get; set; }

        public Collection<MemoryBit> SystemBits { get; set; }

        public Collection<SystemWord> SystemWords { get; set; }

        public Collection<GrafcetStep> GrafcetSteps { get; set; }

        public Collection<MemoryWord> MemoryWords { get; set; }

        public Collection<MemoryDoubleWord> MemoryDoubleWords { get; set; }

        public Collection<MemoryFloat> MemoryFloats { get; set; }

        public Collection<ConstantWord> ConstantWords { get; set; }

        public Collection<ConstantDoubleWord> ConstantDoubleWords { get; set; }

        public Collection<ConstantFloat> ConstantMemoryFloats { get; set; }

        public Collection<CustomSymbol> CustomSymbols { get; set; }

        public Collection<TimerTM> Timers { get; set; }

        public Collection<Counter> Counters { get; set; }

        public Collection<FastCounter> FastCounters { get; set; }

        public Collection<Register> Registers { get; set; }

        public Collection<Drum> Drums { get; set; }

        public Collection<ShiftBitRegister> ShiftBitRegisters { get; set; }

        public Collection<StepCounter> StepCounters { get; set; }

        public Collection<ScheduleBlock> ScheduleBlocks { get; set; }

        public Collection<Pid> Pids { get; set; }

        public Collection<MessageBlock> MessageBlocks { get; set; }

        /// <summary>
        /// Held by interface, so blocks of different concrete types share this one list.
        /// </summary>
        public Collection<IFunctionBlock> FunctionBlocks { get; set; }

        public Collection<MotionTaskTable> MotionTaskTables { get; set; }

        public FastTaskConfiguration FastTask { get; set; }

        public MastTaskConfiguration MastTask { get; set; }

        public CpuBehaviorConfiguration CpuBehavior { get; set; }

        public int InstListBufferSize { get; set; }

        public int ProgramBufferSize { get; set; }

        public TraceTimeBaseEnum TraceTimeBase { get; set; }

        public Collection<UserFunctionPou> UserFunctionPous { get; set; }

        public Collection<UserFunctionBlockPou> UserFunctionBlockPous { get; set; }

        public Collection<UserDefineFunctionBlock> UserDefineFunctionBlocks { get; set; }

        /// <summary>
        /// Gives every POU and every rung of an IL/ladder POU an id if it has none, and each rung its position as index.
        /// </summary>
        public void InitializePouRungIdsAndIndexes()
        {
            // The order is mast, periodic, event, free, user functions, then user function blocks;
            // it compiles because all of these element types derive from ProgramOrganizationUnits.
            IEnumerable<ProgramOrganizationUnits> pous = MastPous
                .Concat(AllSubroutines)
                .Concat(UserFunctionPous)
                .Concat(UserFunctionBlockPous);
            foreach (ProgramOrganizationUnits pou in pous)
            {
                // Only empty ids are replaced, so ids read from a file survive and a second call
                // changes no id.
                if (pou.Id == Guid.Empty)
                {
                    pou.Id = Guid.NewGuid();
                }

                // POUs that are not IL/ladder get only their own id here; their content is left
                // alone.
                IlLadderPou ilLadderPou = pou as IlLadderPou;
                if (ilLadderPou != null)
                {
                    // The counter restarts for each POU, so an index is a position inside its own
                    // POU. For example, rungs A, B, C get 0, 1, 2; after B is removed and the
                    // method runs again, C becomes 1.
                    int index = 0;
                    foreach (RungEntity rung in ilLadderPou.RungEntities)
                    {
                        if (rung.Id == Guid.Empty)
                        {
                            rung.Id = Guid.NewGuid();
                        }

                        // Unlike ids, indexes are overwritten on every call, so they follow the
                        // current order of RungEntities.
                        rung.Index = index++;
                    }
                }
            }
        }
    }
}
