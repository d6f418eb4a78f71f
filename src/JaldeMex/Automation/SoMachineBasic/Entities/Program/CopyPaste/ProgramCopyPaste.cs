/*
 * Carries what travels with a program copy: the id of the source project and one collection for
 * each kind of object the copied items use. Derived payloads add the copied POUs or rungs
 * themselves. Every collection starts empty, so a payload is filled by adding to whichever lists
 * apply and leaving the others untouched.
 */
using System;
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste
{
    /// <summary>
    /// Base of the program copy/paste payloads: the source project id and the objects the copied items use.
    /// </summary>
    public class ProgramCopyPaste
    {
        /// <summary>
        /// The constructor creates every collection but leaves ProjectId unset. The payload's
        /// creator must assign ProjectId.
        /// </summary>
        public ProgramCopyPaste()
        {
            CustomSymbols = new Collection<CustomSymbol>();
            Timers = new Collection<TimerTM>();
            Counters = new Collection<Counter>();
            Registers = new Collection<Register>();
            Drums = new Collection<Drum>();
            ShiftBitRegisters = new Collection<ShiftBitRegister>();
            StepCounters = new Collection<StepCounter>();
            ScheduleBlocks = new Collection<ScheduleBlock>();
            FastCounters = new Collection<FastCounter>();
            MessageBlocks = new Collection<MessageBlock>();
            // Typed by the IFunctionBlock interface rather than a concrete class, so it can hold
            // any block that implements that interface.
            GenericFunctionBlocks = new Collection<IFunctionBlock>();
            ConstantWords = new Collection<ConstantWord>();
            ConstantDoubleWords = new Collection<ConstantDoubleWord>();
            // ConstantFloat items go here. The property name differs from the type name, so search
            // by type when looking for float constants.
            ConstantMemoryFloats = new Collection<ConstantFloat>();
            // Nested user function block and user function definitions each have their own
            // collection, apart from the instance objects above.
            UserFunctionBlockDefinitionPous = new Collection<NestedUdfb>();
            UserFunctionDefinitionPous = new Collection<NestedUdf>();
        }

        public Guid ProjectId { get; set; }

        public Collection<CustomSymbol> CustomSymbols { get; set; }

        public Collection<TimerTM> Timers { get; set; }

        public Collection<Counter> Counters { get; set; }

        public Collection<Register> Registers { get; set; }

        public Collection<Drum> Drums { get; set; }

        public Collection<ShiftBitRegister> ShiftBitRegisters { get; set; }

        public Collection<StepCounter> StepCounters { get; set; }

        public Collection<ScheduleBlock> ScheduleBlocks { get; set; }

        public Collection<FastCounter> FastCounters { get; set; }

        public Collection<MessageBlock> MessageBlocks { get; set; }

        public Collection<IFunctionBlock> GenericFunctionBlocks { get; set; }

        public Collection<ConstantWord> ConstantWords { get; set; }

        public Collection<ConstantDoubleWord> ConstantDoubleWords { get; set; }

        public Collection<ConstantFloat> ConstantMemoryFloats { get; set; }

        public Collection<NestedUdfb> UserFunctionBlockDefinitionPous { get; set; }

        public Collection<NestedUdf> UserFunctionDefinitionPous { get; set; }
    }
}
