/*
 * Builds one sample copy/paste payload for a given payload type, with one item of each kind of
 * content that payload can carry. Create picks the payload by the type's simple name. Program
 * payloads, which hold units, rungs, user functions or watch lists, go through WithObjects, which
 * adds one shared PLC object of each kind and one nested user function and one nested user
 * function block definition. Device payloads, for analog I/O, the high-speed counter, pulse
 * outputs, serial line and Ethernet, carry only their own settings and a controller reference.
 * Each helper builds new objects on every call, so no item is shared between two places in a
 * payload.
 */
using System;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.CopyPaste;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.Program;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;

namespace PersistenceLayer.Tests.Samples
{
    /// <summary>
    /// One copy/paste payload of each registered kind, holding one item of the content it carries.
    /// </summary>
    internal static class SampleCopyPaste
    {
        public static object Create(Type payloadType)
        {
            // The match is on Type.Name only, so the namespace is ignored. Any other name falls
            // through to the ArgumentOutOfRangeException at the end.
            switch (payloadType.Name)
            {
                case nameof(MastPouCopyPaste):
                    // The Mast payload puts units on both sides of the Grafcet chart: one
                    // IL/Ladder unit first, the chart in the middle and one IL/Ladder unit last.
                    return WithObjects(new MastPouCopyPaste { FirstPous = { Pou<IlLadderPou>("First") }, GrafcetPous = { Grafcet() }, LastPous = { Pou<IlLadderPou>("Last") } });
                case nameof(MastIlLadderPouCopyPaste):
                    return WithObjects(new MastIlLadderPouCopyPaste { Pous = { Pou<IlLadderPou>("Main") } });
                case nameof(MastGrafcetPouCopyPaste):
                    return WithObjects(new MastGrafcetPouCopyPaste { GrafcetPous = { Grafcet() } });
                case nameof(PeriodicPouCopyPaste):
                    // Pou<T> requires IlLadderPou and a parameterless constructor, so PeriodicPou,
                    // EventPou and FreePou must meet both for these calls to compile.
                    return WithObjects(new PeriodicPouCopyPaste { PeriodicPous = { Pou<PeriodicPou>("Fast") } });
                case nameof(EventPouCopyPaste):
                    return WithObjects(new EventPouCopyPaste { EventPous = { Pou<EventPou>("OnAlarm") } });
                case nameof(FreePouCopyPaste):
                    return WithObjects(new FreePouCopyPaste { FreePous = { Pou<FreePou>("Helper") } });
                case nameof(RungCopyPaste):
                    return WithObjects(new RungCopyPaste { Rungs = { Rung() } });
                case nameof(UserFunctionPouCopyPaste):
                    return WithObjects(new UserFunctionPouCopyPaste { UserFunctionPous = { UserFunction() } });
                case nameof(UserFunctionBlockPouCopyPaste):
                    return WithObjects(new UserFunctionBlockPouCopyPaste { UserFunctionBlockPous = { UserFunctionBlock() } });
                case nameof(WatchListCopyPaste):
                    return WithObjects(new WatchListCopyPaste { WatchListEntities = { WatchList() } });
                case nameof(AnalogIoCopyPaste):
                    // Device payloads are returned directly, without WithObjects, so they carry
                    // none of the shared constants, blocks or nested definitions.
                    return new AnalogIoCopyPaste { Reference = "TM3AI2H", AnalogIo = new AnalogIO { Address = "%IW1.0", Symbol = "LEVEL", IsInput = true, Maximum = 8000, Type = new DynamiqueEnumType { Value = 3, Name = "0-10V" } } };
                case nameof(HighSpeedCounterCopyPaste):
                    // The first threshold keeps its default Index and the second sets Index 1, so
                    // the two thresholds can be told apart after reading.
                    return new HighSpeedCounterCopyPaste { Reference = "TM221CE16T", HighSpeedCounter = new HighSpeedCounter { Address = "%HSC0", Preset = 5000, TimeWindow = HscTimeWindowEnum.TimeWindow_1S, Thresholds = { new Threshold { ThresholdValue = 100 }, new Threshold { Index = 1, ThresholdValue = 900 } } } };
                case nameof(PulseTrainOutputCopyPaste):
                    return new PulseTrainOutputCopyPaste { Reference = "TM221CE16T", PulseTrainOutput = new PulseTrainOutput { Address = "%PLS0", Type = PtoTypeEnum.Pwm, Preset = 250, Adjustable = false, SignalFrequency = 1000 } };
                case nameof(SerialLineCopyPaste):
                    return new SerialLineCopyPaste
                    {
                        Reference = "TMC2SL1",
                        SerialLineEntity = new SerialLineEntity { Baud = BaudRate.Baud9600, Protocol = Protocol.IoScanner, ResponseTime = 1500 },
                        SerialLineIoScannerEntity = new SerialLineIoScannerEntity { TransmissionMode = TransmissionMode.Ascii }
                    };
                case nameof(EthernetCopyPaste):
                    // Both an allocation mode and an explicit address are set, so each one has its
                    // own value to compare.
                    return new EthernetCopyPaste { Reference = "TM221CE16T", EthernetEntity = new EthernetEntity(true) { IpAllocationMode = IpAllocationModes.Dhcp, IpAddress = "192.168.1.10", ModbusServerEnabled = true } };
                default:
                    // The exception names the parameter, which makes it clear which payload type
                    // had no sample.
                    throw new ArgumentOutOfRangeException(nameof(payloadType));
            }
        }

        /// <summary>
        /// The objects a program payload carries besides its units: one of each kind.
        /// </summary>
        private static ProgramCopyPaste WithObjects(ProgramCopyPaste payload)
        {
            // A fixed Guid keeps the payload's ProjectId the same on every run.
            payload.ProjectId = new Guid("6f1c2d3e-4a5b-4c6d-8e7f-901a2b3c4d5e");
            // Each Index matches the number in its address, for example %KD2 with Index 2. The
            // values cover a negative word (-12), a double word too large for 16 bits (70000 is
            // greater than 65535) and a fractional float (1.5).
            payload.ConstantWords.Add(new ConstantWord { Address = "%KW0", Index = 0, Value = -12 });
            payload.ConstantDoubleWords.Add(new ConstantDoubleWord { Address = "%KD2", Index = 2, Value = 70000 });
            payload.ConstantMemoryFloats.Add(new ConstantFloat { Address = "%KF4", Index = 4, Value = 1.5f });
            payload.CustomSymbols.Add(new CustomSymbol { Address = "%M7", Symbol = "READY", Comment = "ready" });
            payload.Timers.Add(new TimerTM { Address = "%TM1", Index = 1, Type = TimerTypeEnum.TOF, Preset = 20 });
            payload.Counters.Add(new Counter { Address = "%C1", Index = 1, Preset = 12 });
            payload.Registers.Add(new Register { Address = "%R1", Index = 1, Symbol = "FIFO" });
            payload.Drums.Add(new Drum { Address = "%DR1", Index = 1, StepsNumber = 4 });
            payload.ShiftBitRegisters.Add(new ShiftBitRegister { Address = "%SBR1", Index = 1, LastWritenBit = 5 });
            payload.StepCounters.Add(new StepCounter { Address = "%SC1", Index = 1, Symbol = "SEQ" });
            payload.ScheduleBlocks.Add(new ScheduleBlock { Address = "%SCH1", Index = 1, Configured = true, Monday = true });
            payload.FastCounters.Add(new FastCounter { Address = "%FC1", Index = 1, Configured = FastCounterConfiguredEnum.DownCounter, Preset = 300 });
            payload.MessageBlocks.Add(new MessageBlock { Address = "%MSG2", Index = 2, OutputPort = MessageOutputPortEnum.SerialLine2 });
            // GenericFunctionBlocks holds a concrete RtcFunctionBlock, so the serializer has to
            // keep track of the derived type.
            payload.GenericFunctionBlocks.Add(new RtcFunctionBlock { Address = "%RTC0", Symbol = "CLOCK" });
            // The nested definitions get InsertionOrder 1 and 2. They are built by new calls to
            // UserFunction and UserFunctionBlock, so they are separate objects from any unit in
            // the payload's own lists.
            payload.UserFunctionDefinitionPous.Add(new NestedUdf { UserFunctionPou = UserFunction(), InsertionOrder = 1 });
            payload.UserFunctionBlockDefinitionPous.Add(new NestedUdfb { UserFunctionBlockPou = UserFunctionBlock(), InsertionOrder = 2 });
            return payload;
        }

        /// <summary>
        /// Every unit gets section 2, a comment and one new rung from Rung. When T turns out to be
        /// a Subroutine, it also gets Number 3.
        /// </summary>
        private static T Pou<T>(string name) where T : IlLadderPou, new()
        {
            var pou = new T { Name = name, SectionNumber = 2, Comment = "unit", RungEntities = { Rung() } };
            // The check happens at run time for each T, so only units that are actually Subroutine
            // objects get a number.
            if (pou is Subroutine subroutine)
            {
                subroutine.Number = 3;
            }

            return pou;
        }

        private static RungEntity Rung()
        {
            return new RungEntity
            {
                Name = "Start",
                MainComment = "starts the pump",
                Label = "%L4",
                IsLadderSelected = true,
                InstructionLines = { new InstructionLineEntity { InstructionLine = "LD %I0.0", Comment = "button" } },
                LadderElements = { new LadderEntity { ElementName = "NormalContact", ElementType = ProgramElementTypes.Timer, Descriptor = "%I0.0", Row = 1, Column = 2 } }
            };
        }

        private static GrafcetPou Grafcet()
        {
            // The step and the transition point at each other, so the chart's object graph
            // contains a cycle.
            var step = new GrafcetNodeStep(1, 1, 5) { IsInitialStep = true };
            var transition = new GrafcetTransition(2, 1) { From = step, TransitionPou = Pou<IlLadderPou>("Condition") };
            // The step's link is set only after the transition exists, because the transition's
            // initializer needs the step first.
            step.To = transition;
            // Both nodes go into Elements even though they also refer to each other directly.
            return new GrafcetPou { Name = "Chart", SectionNumber = 1, Elements = { step, transition } };
        }

        private static UserFunctionPou UserFunction()
        {
            return new UserFunctionPou
            {
                Name = "Scale",
                Description = "scales a value",
                RungEntities = { Rung() },
                UserFunctionObjects = { new UserFunctionWordObject { Type = UserFunctionObjectType.VarInput, Symbol = "IN", DisplayedAddress = "%MW0", CompiledAddress = "%MW100" } }
            };
        }

        private static UserFunctionBlockPou UserFunctionBlock()
        {
            return new UserFunctionBlockPou
            {
                Name = "Valve",
                Description = "drives a valve",
                RungEntities = { Rung() },
                Inputs = { new UserDefineFunctionBlockInput { Index = 1, Name = "OPEN" } },
                Outputs = { new UserDefineFunctionBlockOutput { Index = 1, Name = "OPENED" } }
            };
        }

        private static WatchListEntity WatchList()
        {
            // The single watch item is marked as traced, so a value other than the default is
            // written.
            return new WatchListEntity { Name = "Pump", WatchListItemEntities = { new WatchListItemEntity { Address = "%MW3", IsTraced = true } } };
        }
    }
}
