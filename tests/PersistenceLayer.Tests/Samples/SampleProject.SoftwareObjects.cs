/*
 * Fills the software configuration of the sample project and checks part of it after a load.
 * AddSoftwareObjects adds one object of each simple kind, sets the memory allocation counts, the
 * tasks, the CPU behaviour and a watch list, then calls AddStandardBlocks and
 * AddMotionAndCommunicationBlocks to add the function blocks. Block, Pto and Com build those
 * blocks: Block derives the address from the index, Pto adds index 1 and axis Pto1, and Com adds
 * index 2, an Ethernet link, remote device 17 and timeout 250. AssertSoftwareObjects compares a
 * few values on a loaded descriptor with the values set here.
 */
using System;
using System.Linq;
using JaldeMex.Automation.SoMachineBasic.Entities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Com;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.DataLogging;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.Program;
using Xunit;

namespace PersistenceLayer.Tests.Samples
{
    internal static partial class SampleProject
    {
        private static void AddSoftwareObjects(ProjectDescriptor descriptor)
        {
            // All objects go into the descriptor's existing SoftwareConfiguration, so the lists
            // and allocation objects written to below must already exist on it.
            SoftwareConfiguration software = descriptor.SoftwareConfiguration;

            // Each list gets one entry with an index, an address and usually a symbol, while the
            // constant kinds also get a Value.
            software.MemoryBits.Add(new MemoryBit { Index = 10, Address = "%M10", Symbol = "Start", Comment = "start request" });
            software.SystemBits.Add(new MemoryBit { Index = 6, Address = "%S6", Symbol = "SysBit" });
            software.SystemWords.Add(new SystemWord { Index = 50, Address = "%SW50", Symbol = "SysWord" });
            software.GrafcetSteps.Add(new GrafcetStep { Index = 2, Address = "%X3", Symbol = "Filling" });
            software.MemoryWords.Add(new MemoryWord { Index = 20, Address = "%MW20", Symbol = "Level" });
            software.MemoryDoubleWords.Add(new MemoryDoubleWord { Index = 22, Address = "%MD22", Symbol = "Total" });
            software.MemoryFloats.Add(new MemoryFloat { Index = 24, Address = "%MF24", Symbol = "Ratio" });
            software.ConstantWords.Add(new ConstantWord { Index = 1, Address = "%KW1", Symbol = "MaxLevel", Value = 1234 });
            software.ConstantDoubleWords.Add(new ConstantDoubleWord { Index = 2, Address = "%KD2", Value = 123456789 });
            software.ConstantMemoryFloats.Add(new ConstantFloat { Index = 3, Address = "%KF3", Value = 2.5f });
            software.CustomSymbols.Add(new CustomSymbol { Index = 0, Address = "%I0.3", Symbol = "Sensor" });

            // Each allocation gets a different forced count, from 11 to 23, so no two of them hold
            // the same number.
            software.ConstantWordsMemoryAllocation.ForcedCount = 11;
            software.MemoryBitsMemoryAllocation.ForcedCount = 12;
            software.MemoryWordsMemoryAllocation.ForcedCount = 13;
            software.TimersMemoryAllocation.ForcedCount = 14;
            software.CountersMemoryAllocation.ForcedCount = 15;
            software.RegistersMemoryAllocation.ForcedCount = 16;
            software.DrumsMemoryAllocation.ForcedCount = 17;
            software.SbrsMemoryAllocation.ForcedCount = 18;
            software.ScsMemoryAllocation.ForcedCount = 19;
            software.FcsMemoryAllocation.ForcedCount = 20;
            software.SchsMemoryAllocation.ForcedCount = 21;
            software.HscsMemoryAllocation.ForcedCount = 22;
            software.PtosMemoryAllocation.ForcedCount = 23;

            // The fast task names its subroutine only by the string "SR1".
            software.FastTask = new FastTaskConfiguration { Period = 20, FastTaskSubroutine = "SR1" };
            software.MastTask = new MastTaskConfiguration { UsePeriodScanMode = true, PeriodScan = 50 };
            software.CpuBehavior.StartingMode = StartingModeEnum.StartInRun;
            // The run/stop input is given as an address string, in the same form as the object
            // addresses above.
            software.CpuBehavior.RunStopAddress = "%I0.1";
            software.CpuBehavior.AutoSaveRamOnEeprom = true;
            software.CpuBehavior.WatchdogPeriod = 300;
            software.CpuBehavior.MaintainOnFallback = true;
            software.InstListBufferSize = 1000;
            software.ProgramBufferSize = 2000;
            software.TraceTimeBase = TraceTimeBaseEnum.Ms1;

            // The single traced item watches "%MW20", the same address as the "Level" memory word
            // added above.
            var watchList = new WatchListEntity { Name = "Tank" };
            watchList.WatchListItemEntities.Add(new WatchListItemEntity { Address = "%MW20", IsTraced = true });
            software.WatchLists.Add(watchList);

            // The standard blocks are added first, so the clock block comes before all motion and
            // communication blocks in FunctionBlocks.
            AddStandardBlocks(software);
            AddMotionAndCommunicationBlocks(software);
        }

        private static void AddStandardBlocks(SoftwareConfiguration software)
        {
            // AssertSoftwareObjects reads this timer back with Single and checks its time base and
            // its preset of 500.
            software.Timers.Add(new TimerTM
            {
                Index = 0, Address = "%TM0", Symbol = "Delay", Type = TimerTypeEnum.TOF, Preset = 500,
                Base = TimerTimeBaseEnum.TimeBase_100MS, Adjustable = false, IsRetentive = true, IsDynamicPreset = true
            });
            software.Counters.Add(new Counter { Index = 0, Address = "%C0", Symbol = "Parts", Preset = 250, Adjustable = false });
            software.FastCounters.Add(new FastCounter
            {
                Index = 0, Address = "%FC0", Input = "%I0.0", Configured = FastCounterConfiguredEnum.UpCounter,
                UseDoubleWord = true, Preset = 1000
            });
            software.Registers.Add(new Register { Index = 0, Address = "%R0", Symbol = "Fifo" });

            // Bits and Steps are indexed directly without adding entries, so a new Drum must
            // already hold them. Step 7 lies past the StepsNumber of 4.
            var drum = new Drum { Index = 0, Address = "%DR0", Symbol = "Sequence", StepsNumber = 4 };
            drum.Bits[0].Outputs = "%Q0.0";
            drum.Bits[0].Steps[1].Used = true;
            drum.Bits[0].Steps[7].Available = false;
            software.Drums.Add(drum);

            // Both carry a symbol: a load moves the bit and step symbols of a block without one into CustomSymbols.
            software.ShiftBitRegisters.Add(new ShiftBitRegister { Index = 0, Address = "%SBR0", Symbol = "Shift", LastWritenBit = 5 });
            // StepSymbols is also indexed directly. The "Fill" symbol at index 1 is one of the
            // values AssertSoftwareObjects checks.
            var stepCounter = new StepCounter { Index = 0, Address = "%SC0", Symbol = "Steps" };
            stepCounter.StepSymbols[1] = "Fill";
            software.StepCounters.Add(stepCounter);

            // All seven weekdays are enabled, and AssertSoftwareObjects checks the end date and
            // time set here.
            software.ScheduleBlocks.Add(new ScheduleBlock
            {
                Index = 0, Address = "%SCH0", Configured = true, OutputBit = "%M11",
                StartDate = new DateTime(2024, 3, 1, 8, 0, 0), EndDate = new DateTime(2024, 9, 30, 18, 30, 0),
                Monday = true, Tuesday = true, Wednesday = true, Thursday = true, Friday = true, Saturday = true, Sunday = true
            });
            // Apart from the enum and flag fields, every PID setting is a string: either an
            // address such as "%MW100" or a number written as text.
            software.Pids.Add(new Pid
            {
                Index = 0, Address = "PID 0", Symbol = "Heating", ActionType = PidActionTypeEnum.Direct,
                WordAddress = "%MW100", PidStatesEnabled = true, PidStates = "%MW140", Measurement = "%IW0.0",
                ConversionAuthorized = true, ConversionMinValue = "0", ConversionMaxValue = "1000",
                AlarmsActivated = true, AlarmLowValue = "10", AlarmLowOutput = "%Q0.1", AlarmHighValue = "900", AlarmHighOutput = "%Q0.2",
                Setpoint = "%MW30", ProportionalCoefficient = "120", IntegralActionCoefficient = "40",
                DerivativeActionCoefficient = "5", SamplingPeriod = "10", AtModeAuthorized = true, CorrectorDynamicWord = "%MW31",
                Trigger = "%M12", ActionBit = "%M13", LimitsBit = "%M14", MinLimit = "0", MaxLimit = "10000",
                ManualModeBit = "%M15", ManualModeOutput = "%MW32", AnalogOutput = "%QW0.0", PwmOutputEnabled = true,
                PwmPeriod = "100", PwmOutputBit = "%Q0.3", MeasureRangeAuthorized = true, MeasureRangeMinValue = "-100",
                MeasureRangeMaxValue = "2000", FilterAuthorized = true, FilterValue = "3"
            });
            software.MessageBlocks.Add(new MessageBlock { Index = 0, Address = "%MSG0", Symbol = "Printer", OutputPort = MessageOutputPortEnum.SerialLine2 });

            // The table has one motion step, which refers to "%PTO0" and has its own symbol.
            var table = new MotionTaskTable
            {
                Index = 0, Address = "%MT0", Symbol = "Profile", IsConfigured = true, ProbeEventWindowOnly = true,
                FirstPosition = "100", LastPosition = "900"
            };
            table.MotionSteps.Add(new MotionStep
            {
                Step = 1, Pto = "%PTO0", Delay = "10", Event = "%I0.4", Pos = "500", Distance = "250", Vel = "1000",
                Acc = "200", Dec = "300", JerkRatio = "20", Symbol = "Approach"
            });
            software.MotionTaskTables.Add(table);

            // Made through Block with index 0, so its address is "%" plus its AddressId plus "0".
            // Its day, month, year and time fields are set one by one through their Value
            // properties.
            var rtc = Block<RtcFunctionBlock>(0, "Clock");
            rtc.Day.Value = 14;
            rtc.Month.Value = 7;
            rtc.Year.Value = 2024;
            rtc.Hours.Value = 13;
            rtc.Minutes.Value = 45;
            rtc.Seconds.Value = 30;
            software.FunctionBlocks.Add(rtc);
        }

        private static void AddMotionAndCommunicationBlocks(SoftwareConfiguration software)
        {
            // Every Pto<T>() call returns a block with index 1, its type name as symbol and axis
            // Pto1. Only the parameters after each call differ between the motion blocks.
            var home = Pto<McHomePto>();
            home.Direction.Value = Direction.Negative;
            home.Position.Value = -50;
            home.HighVelocity.Value = 2000;
            home.LowVelocity.Value = 100;
            home.Acceleration.Value = 300;
            home.Deceleration.Value = 400;
            home.JerkRatio.Value = 10;
            home.Offset.Value = 7;
            var moveAbsolute = Pto<McMoveAbsolutePto>();
            moveAbsolute.Position.Value = 1000;
            moveAbsolute.Velocity.Value = 1500;
            moveAbsolute.Acceleration.Value = 250;
            moveAbsolute.Deceleration.Value = 260;
            moveAbsolute.JerkRatio.Value = 30;
            moveAbsolute.BufferMode.Value = BufferMode.Buffered;
            var moveRelative = Pto<McMoveRelativePto>();
            moveRelative.Distance.Value = -200;
            moveRelative.Velocity.Value = 800;
            moveRelative.Acceleration.Value = 150;
            moveRelative.Deceleration.Value = 160;
            moveRelative.JerkRatio.Value = 40;
            moveRelative.BufferMode.Value = BufferMode.Buffered;
            var moveVelocity = Pto<McMoveVelocityPto>();
            moveVelocity.Velocity.Value = 600;
            moveVelocity.Acceleration.Value = 110;
            moveVelocity.Deceleration.Value = 120;
            moveVelocity.JerkRatio.Value = 50;
            moveVelocity.Direction.Value = Direction.Negative;
            moveVelocity.BufferMode.Value = BufferMode.Buffered;
            var halt = Pto<McHaltPto>();
            halt.Deceleration.Value = 700;
            halt.JerkRatio.Value = 60;
            halt.BufferMode.Value = BufferMode.Buffered;
            var stop = Pto<McStopPto>();
            stop.Deceleration.Value = 900;
            stop.JerkRatio.Value = 70;
            var readParameter = Pto<McReadParameterPto>();
            readParameter.ParameterNumber.Value = PtoParameter.MaxDeceleration;
            var writeParameter = Pto<McWriteParameterPto>();
            writeParameter.ParameterNumber.Value = PtoParameter.MaxAcceleration;
            writeParameter.ParameterValue.Value = 4321;
            var readStatus = Pto<McReadStsPto>();
            readStatus.AxisState.Value = AxisState.ErrorStop;
            var setPosition = Pto<McSetPositionPto>();
            setPosition.Position.Value = 333;
            var touchProbe = Pto<McTouchProbePto>();
            touchProbe.FirstPosition.Value = 10;
            touchProbe.LastPosition.Value = 20;
            var motionTask = Pto<McMotionTaskPto>();
            motionTask.StartStep.Value = 1;
            motionTask.EndStep.Value = 3;

            // The ATV blocks use Block directly with index 0, so they get no axis from Pto.
            var jog = Block<McJogAtv>(0, "Jog");
            jog.Vel.Value = -150;
            var moveVelocityAtv = Block<McMoveVelocityAtv>(0, "Spin");
            moveVelocityAtv.Vel.Value = 1200;

            // Each Com<T>() block already has an Ethernet link, remote device 17 and timeout 250.
            // The lines below set only the object type, ranges and buffer indexes of each block.
            var readVar = Com<ReadVarBasic>();
            readVar.ObjType.Value = FBComObjTypeParameterEnums.MemoryBit;
            readVar.FirstObj.Value = 100;
            readVar.Quantity.Value = 8;
            readVar.IndexData.Value = 200;
            var writeVar = Com<WriteVarBasic>();
            writeVar.ObjType.Value = FBComObjTypeParameterEnums.MemoryBit;
            writeVar.FirstObj.Value = 101;
            writeVar.Quantity.Value = 9;
            writeVar.IndexData.Value = 201;
            var writeReadVar = Com<WriteReadVarBasic>();
            writeReadVar.ObjType.Value = FBComObjTypeParameterEnums.MemoryBit;
            writeReadVar.FirstWriteObj.Value = 102;
            writeReadVar.WriteQuantity.Value = 3;
            writeReadVar.IndexDataOut.Value = 202;
            writeReadVar.FirstReadObj.Value = 103;
            writeReadVar.ReadQuantity.Value = 4;
            writeReadVar.IndexDataIn.Value = 203;
            var sendRecvMsg = Com<SendRecvMsgBasic>();
            sendRecvMsg.QuantityToSend.Value = 5;
            sendRecvMsg.BufferToSend.Value = 300;
            sendRecvMsg.SizeRecvBuffer.Value = 6;
            sendRecvMsg.BufferToRecv.Value = 310;
            sendRecvMsg.QuantityRecv.Value = 7;

            var sms = Block<SendRecvSMS>(0, "Sms");
            sms.Link.Value = FBComLinkParameterEnums.SerialLine2;
            sms.Timeout.Value = 90;
            sms.TableIndex.Value = 2;
            sms.ValueA.Value = 11;
            sms.ValueB.Value = 12;
            sms.MaskPhone.Value = 3;
            // Messages, phone numbers and commands each get one string, with a separate index for
            // each.
            sms.Messages.Add(new SendRecvSmsString { Index = 1, Content = "Tank full" });
            sms.PhoneNumbers.Add(new SendRecvSmsString { Index = 2, Content = "+33600000000" });
            sms.Commands.Add(new SendRecvSmsString { Index = 3, Content = "START" });

            // Date and time are turned on, and the one record logs "%MW20".
            var dataLogging = Block<DataLoggingBlock>(0, "Log");
            dataLogging.AddDateTime = true;
            dataLogging.MaxFileSize = 4096;
            dataLogging.Records.Add(new DataLoggingRecord { Index = 1, Value = "%MW20" });

            // The array holds the blocks configured above plus the blocks built inline that need
            // no parameters, and it sets their order in FunctionBlocks. Each type appears once,
            // which the Single calls in AssertSoftwareObjects need for McMoveAbsolutePto and
            // ReadVarBasic.
            foreach (FunctionBlockBase block in new FunctionBlockBase[]
            {
                Pto<McAbortTriggerPto>(), home, moveAbsolute, moveRelative, moveVelocity, Pto<McPowerPto>(),
                Pto<McReadActualPositionPto>(), Pto<McReadActualVelocityPto>(), Pto<McReadAxisErrorPto>(),
                Pto<McReadMotionStatePto>(), readParameter, readStatus, Pto<McResetPto>(), setPosition, stop, halt,
                touchProbe, writeParameter, motionTask,
                Block<McPowerAtv>(0, "Power"), Block<McResetAtv>(0, "Reset"), jog, moveVelocityAtv,
                Block<McReadMotionStateAtv>(0, "State"), Block<McStopAtv>(0, "Stop"), Block<McReadStatusAtv>(0, "Status"),
                readVar, writeVar, writeReadVar, sendRecvMsg, sms, dataLogging
            })
            {
                software.FunctionBlocks.Add(block);
            }
        }

        /// <summary>
        /// A function block with the address its index gives.
        /// </summary>
        private static T Block<T>(int index, string symbol) where T : FunctionBlockBase, new()
        {
            // The address is set after construction because it reads the new block's own
            // AddressId. For example, index 2 gives "%" + AddressId + "2".
            var block = new T { Index = index, Symbol = symbol };
            block.Address = "%" + block.AddressId + index;
            return block;
        }

        private static T Pto<T>() where T : PtoFunctionBlockBase, new()
        {
            // The symbol is the generic type's name, for example "McHomePto" for McHomePto.
            var block = Block<T>(1, typeof(T).Name);
            block.Axis.Value = PtoAxis.Pto1;
            return block;
        }

        private static T Com<T>() where T : ComFunctionBlockBase, new()
        {
            // Index 2 gives every communication block the address "%" + AddressId + "2".
            var block = Block<T>(2, typeof(T).Name);
            block.Link.Value = FBComLinkParameterEnums.Ethernet;
            block.RemoteDeviceId.Value = 17;
            block.Timeout.Value = 250;
            return block;
        }

        /// <summary>
        /// Single makes each check also fail unless that list holds exactly one matching entry. The
        /// expected values are the ones set above. The remote device 17 comes from Com, not from
        /// the ReadVarBasic setup.
        /// </summary>
        internal static void AssertSoftwareObjects(ProjectDescriptor loaded)
        {
            SoftwareConfiguration software = loaded.SoftwareConfiguration;
            Assert.Equal(TimerTimeBaseEnum.TimeBase_100MS, software.Timers.Single().Base);
            Assert.Equal((ushort)500, software.Timers.Single().Preset);
            Assert.Equal(new DateTime(2024, 9, 30, 18, 30, 0), software.ScheduleBlocks.Single().EndDate);
            Assert.Equal("Fill", software.StepCounters.Single().StepSymbols[1]);
            Assert.Equal(1000, software.FunctionBlocks.OfType<McMoveAbsolutePto>().Single().Position.Value);
            Assert.Equal(17, software.FunctionBlocks.OfType<ReadVarBasic>().Single().RemoteDeviceId.Value);
        }
    }
}
