/*
 * Builds a complete PLC hardware configuration and stores it as
 * descriptor.HardwareConfiguration.Plc. It covers the controller with its IO lists, counter, pulse
 * output and network objects, two cartridges, one extension module, a serial line and an Ethernet
 * interface. AddHardware builds the controller and the PLC. It calls Ethernet,
 * SerialLineIoScanner, HighSpeedCounter and PulseTrainOutput for the larger sub objects, and each
 * of these returns a new object. AssertHardware then reads single values through fixed paths and
 * indexes on a loaded descriptor, so it depends on each list keeping the order in which it is
 * filled here.
 */
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;
using JaldeMex.Automation.SoMachineBasic.Entities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
using Xunit;

namespace PersistenceLayer.Tests.Samples
{
    internal static partial class SampleProject
    {
        // Every BasePlcObject carries its Address: on load an object without one gets an address
        // rebuilt from its Index (or none at all for IO objects), which the next save would write.
        // The CPU keeps Capacity5V/24V at 0: its "Consumption" elements carry the capacity, read
        // back into Consumption5V/24V.
        private static void AddHardware(ProjectDescriptor descriptor)
        {
            // The eight cartridge geometry fields get eight different values, 11 to 18, so no two
            // of them hold the same number.
            var cpu = new CpuDeviceObject
            {
                Index = 1,
                InputNb = 14,
                OutputNb = 10,
                Kind = 3,
                Reference = "TM221CE24T",
                Name = "MyController",
                HardwareId = 4097,
                MaxCartridge = 2,
                C1TranslationX = 11,
                C1TranslationY = 12,
                C2TranslationX = 13,
                C2TranslationY = 14,
                C1SizeX = 15,
                C1SizeY = 16,
                C2SizeX = 17,
                C2SizeY = 18,
                TechnicalConfiguration = new TechnicalConfiguration
                {
                    PtoConfiguration = new PtoTechnicalConfiguration { McPowerPtoMax = 2, McMoveVelPtoMax = 3, McMotionTaskPtoMax = 4 },
                    ComConfiguration = new ComTechnicalConfiguration { ReadVarBasicMax = 16, WriteReadVarBasicMax = 8, SendRecvSmsMax = 1 },
                    Compatibility = 5,
                    TimersMax = 255,
                    MemoryWordsMax = 8000,
                    SupportFloatingPoint = true,
                    UdfObjectsMax = 32
                },
                InputModule = new DynamiqueEnumType { Value = 1, Name = "Sink" },
                OutputModule = new DynamiqueEnumType { Value = 2, Name = "Source" },
                EthernetConfiguration = Ethernet(),
                AdditionalSerialLineConfiguration = new SerialLineEntity
                {
                    Baud = BaudRate.Baud9600,
                    Protocol = Protocol.AsciiCommunication,
                    AsciiEntity = new SerialLineAsciiEntity { StartCharacterEnabled = true, StartCharacter = 2, FrameReceivedTimeout = 300 }
                }
            };
            // The input has an Address but no Index, while the output below sets both.
            cpu.DigitalInputs.Add(new DiscretInput { Address = "%I0.0", Symbol = "Start", Comment = "Start button", Latched = true, RunStop = true, Priority = 3, SubroutineNumber = "SR1" });
            cpu.DigitalOutputs.Add(new DiscretOutput { Address = "%Q0.0", Index = 0, Symbol = "Lamp", Status = true, FallbackValue = true });
            // A negative Minimum (-100) and fractional R1, R2, T1 and T2 values are included, and
            // the three enum fields each pair a value with a display name.
            cpu.AnalogInputs.Add(new AnalogIO
            {
                Address = "%IW0.0",
                Symbol = "Level",
                Type = new DynamiqueEnumType { Value = 3, Name = "0 - 10 V" },
                Scope = new DynamiqueEnumType { Value = 4, Name = "Normal" },
                Sampling = new DynamiqueEnumType { Value = 5, Name = "1 ms" },
                Minimum = -100,
                Maximum = 900,
                Units = "mm",
                IsInput = true,
                R = 1,
                B = 2,
                T = 3,
                Activation = 4,
                Reactivation = 5,
                InputFilter = 6,
                R1 = 1.5,
                R2 = 2.5,
                T1 = 3.5,
                T2 = 4.5,
                ChartCalculation = true
            });
            // Each status entry sets its Address and only one of Comment or Symbol, leaving the
            // other at its default.
            cpu.AnalogInputsStatus.Add(new AnalogIoStatus { Address = "%IWS0.0", Comment = "Level status" });
            cpu.AnalogOutputs.Add(new AnalogIO { Address = "%QW0.0", Index = 0, FallbackValue = 12, Maximum = 10000 });
            cpu.AnalogOutputsStatus.Add(new AnalogIoStatus { Address = "%QWS0.0", Symbol = "OutStatus" });
            cpu.HighSpeedCounters.Add(HighSpeedCounter());
            cpu.PulseTrainOutputs.Add(PulseTrainOutput());
            // The four network object lists get one entry each. HoldingRegisters carries a
            // negative fallback value, -4.
            cpu.InputAssemblys.Add(new NetworkObject { Address = "%QWE0", Symbol = "AssemblyIn", FallbackValue = 3 });
            cpu.OutputAssemblys.Add(new NetworkObject { Address = "%IWE0", Comment = "Assembly out" });
            cpu.InputRegisters.Add(new NetworkObject { Address = "%QWM0", Symbol = "RegisterIn" });
            cpu.HoldingRegisters.Add(new NetworkObject { Address = "%IWM0", FallbackValue = -4 });

            // Unlike the CPU, the module sets Consumption5V and Consumption24V directly, to 25 and
            // 5.
            var module = new ModuleExtensionObject
            {
                Index = 1,
                Reference = "TM3DI16",
                Name = "Module1",
                InputNb = 16,
                Consumption5V = 25,
                Consumption24V = 5,
                IsOptionnal = true,
                HoldupTime = 15
            };
            module.DigitalInputs.Add(new DiscretInput { Address = "%I1.0", Symbol = "ModuleInput" });

            // Cartridge2 sets no consumption values, so it keeps the defaults, while Cartridge1
            // sets 40 and 10.
            var plc = new PlcEntity
            {
                Cpu = cpu,
                Cartridge1 = new CartridgeObject { Index = 1, Reference = "TMC2AI2", Name = "Cartridge1", Consumption5V = 40, Consumption24V = 10 },
                Cartridge2 = new CartridgeObject { Index = 2, Reference = "TMC2SL1", Name = "Cartridge2" },
                SerialLineConfiguration = new SerialLineEntity
                {
                    Baud = BaudRate.Baud38400,
                    ModemReference = "SR2MOD03",
                    Parity = Parity.Odd,
                    DataBits = DataBits.Bits7,
                    StopBits = StopBits.Two,
                    TimeBetweenFrames = 10,
                    ResponseTime = 500,
                    InitCommand = "ATZ",
                    PhysicalMedium = PhysicalMedium.Rs232,
                    Protocol = Protocol.ModbusSerialLine,
                    ModbusEntity = new SerialLineModbusEntity { TransmissionMode = TransmissionMode.Ascii, Addressing = Addressing.Master, SlaveId = 7 },
                    AsciiEntity = new SerialLineAsciiEntity
                    {
                        FirstEndCharacterEnabled = true,
                        SecondEndCharacterEnabled = true,
                        FrameLengthReceivedAvailable = true,
                        FrameReceivedTimeoutAvailable = true,
                        SendFrameCharacter = true,
                        FirstEndCharacter = 13,
                        SecondEndCharacter = 10,
                        FrameLengthReceived = 64
                    },
                    Polarization = new DynamiqueEnumType { Value = 1, Name = "Polarized" },
                    IoScannerEntity = SerialLineIoScanner()
                }
            };
            plc.Extensions.Add(module);
            // Assigned last, after the extension module has been added, so the descriptor receives
            // the finished PLC.
            descriptor.HardwareConfiguration.Plc = plc;
        }

        /// <summary>
        /// Builds a Modbus TCP slave with one remote server device and one scanned register input,
        /// then wraps it in an Ethernet interface.
        /// </summary>
        private static EthernetEntity Ethernet()
        {
            var modbus = new ModbusEntity
            {
                IpMasterAddress = "192.168.0.20",
                UseTimeout = true,
                Timeout = 2,
                SlavePort = 503,
                UnitId = 9,
                HoldingRegister = 100,
                InputRegister = 200,
                ModbusServerEnabled = true,
                IsIoScanner = true
            };
            // Unit ids, the slave address and the response time are strings here. The assertion
            // reads ChannelUnitId from Devices[0] and expects "254".
            var server = new RemoteServer
            {
                DeviceId = 1,
                Name = "RemoteDevice",
                Address = "192.168.0.30",
                DeviceGeneralType = IoScannerDeviceType.Generic,
                DeviceTypeName = "Generic TCP",
                DeviceTypeId = 23,
                SlaveAddress = "4",
                ResponseTime = "1500",
                ResetVariable = "%M20",
                InitRequestUnitId = "255",
                ChannelUnitId = "254"
            };
            // The server gets one init request, one channel and one extension module.
            server.InitRequests.Add(new SerialLineIoScannerInitRequestEntity { RequestId = 2, Offset = "8", Length = 1, InitializationValue = "3" });
            server.Channels.Add(new SerialLineIoScannerChannelEntity { ChannelId = 2, Name = "TcpChannel", CyclingTime = 50, ReadOffset = "0", ReadLength = 4 });
            server.ModulesExtensionObject.Add(new ModuleExtensionObject { Index = 1, Reference = "TM3AI4", Name = "RemoteModule" });
            modbus.Devices.Add(server);
            modbus.RegisterInputsIoScanner.Add(new RegisterIoScanner { Address = "%IWN0.0", Symbol = "TcpRegister" });
            // Allocation is DHCP, yet a fixed IP address, mask and gateway are still set.
            // ModbusServerEnabled is true both here and on the Modbus entity.
            return new EthernetEntity(true)
            {
                InterfaceName = "Ethernet_1",
                NetworkName = "MyNetwork",
                IpAllocationMode = IpAllocationModes.Dhcp,
                IpAddress = "192.168.0.10",
                SubnetMask = "255.255.255.0",
                GatewayAddress = "192.168.0.1",
                ModbusTcpSlave = modbus,
                EthernetIpEntity = new EthernetIpEntity { EthernetIpEnabled = true, OutputAssemblyInstance = 150, OutputAssemblySize = 20, InputAssemblySize = 30, InputAssemblyInstance = 100 },
                ProgrammingProtocolEnabled = true,
                EthernetIpAdapterEnabled = true,
                ModbusServerEnabled = true,
                AutoDiscoveryProtocolEnabled = true
            };
        }

        /// <summary>
        /// Builds one Modbus serial device with one init request, one channel and one module. It
        /// then builds the scanner that owns it, with one entry in each IO list and one drive.
        /// </summary>
        private static SerialLineIoScannerEntity SerialLineIoScanner()
        {
            var device = new SerialLineIoScannerDeviceEntity
            {
                DeviceId = 1,
                Name = "Drive1",
                Address = "1",
                DeviceGeneralType = IoScannerDeviceType.Generic,
                DeviceTypeName = "Generic Modbus",
                DeviceTypeId = 7,
                SlaveAddress = "2",
                ResponseTime = "1000",
                ResetVariable = "%M10"
            };
            device.InitRequests.Add(new SerialLineIoScannerInitRequestEntity { RequestId = 1, Offset = "16", Length = 2, InitializationValue = "5", Comment = "Init speed", CanEditInitRequest = true });
            // The channel name "Speed" matches the Channel strings of the scanned digital input
            // and register input below. The assertion reads WriteLength 8 from Channels[0] of
            // Devices[0].
            device.Channels.Add(new SerialLineIoScannerChannelEntity
            {
                ChannelId = 1,
                Name = "Speed",
                CyclingTime = 100,
                MemoryBit = "%M11",
                Comment = "Speed channel",
                ReadOffset = "3",
                ReadLength = 6,
                WriteOffset = "7",
                WriteLength = 8,
                CanEditChannel = true
            });
            // This module uses Index 2, unlike the Index 1 modules on the PLC and the remote
            // server.
            device.ModulesExtensionObject.Add(new ModuleExtensionObject { Index = 2, Reference = "TM3DQ8", Name = "DeviceModule" });
            var scanner = new SerialLineIoScannerEntity { TransmissionMode = TransmissionMode.Ascii };
            scanner.Devices.Add(device);
            // Both Speed entries point back to the device channel by its name.
            scanner.DigitalInputsIoScanner.Add(new DigitalIoScanner { Address = "%IN1.0", Symbol = "ScannedIn", Channel = "Speed", FallbackValue = 1 });
            scanner.DigitalOutputsIoScanner.Add(new DigitalIoScanner { Address = "%QN1.0", Comment = "Scanned out" });
            scanner.RegisterInputsIoScanner.Add(new RegisterIoScanner { Address = "%IWN1.0", Channel = "Speed" });
            scanner.RegisterOutputsIoScanner.Add(new RegisterIoScanner { Address = "%QWN1.0", FallbackValue = 42 });
            scanner.RegisterDeviceStatusIoScanner.Add(new RegisterIoScannerStatus { Address = "%IWNS1", Symbol = "DeviceStatus" });
            scanner.RegisterInputsStatusIoScanner.Add(new RegisterIoScannerStatus { Address = "%IWNS1.0", Comment = "Channel status" });
            // One drive, with Index 1 and its own address.
            scanner.Drives.Add(new Drive { Address = "%DRV1", Index = 1, Symbol = "Pump" });
            return scanner;
        }

        // The counter always holds its two thresholds: their values are written as ThresholdS0/S1
        // and set back on them after the read.
        private static HighSpeedCounter HighSpeedCounter()
        {
            // Bi-phase counting with a preset of 1000, a double word value and a 1 s time window.
            var counter = new HighSpeedCounter
            {
                Address = "%HSC0",
                Symbol = "Encoder",
                Type = HscTypeEnum.CounterOrDownCounterBiPhases,
                Preset = 1000,
                UseDoubleWord = true,
                TimeWindow = HscTimeWindowEnum.TimeWindow_1S
            };
            // One dedicated input and one reflex output. The reflex output compares against both
            // thresholds, S0 and S1.
            counter.DedicatedInputs.Add(new DedicatedInput { Index = 2, Activated = true });
            counter.ReflexOutputs.Add(new ReflexOutput { Index = 1, Activated = true, LessThanS0 = true, GreaterOrEqualThanS1 = true });
            // Thresholds are added in index order with values 10 and 20. The assertion reads
            // Thresholds[1] and expects 20, so this order must stay.
            counter.Thresholds.Add(new Threshold { Index = 0, Priority = 2, SubroutineNumber = "SR2", ThresholdValue = 10 });
            counter.Thresholds.Add(new Threshold { Index = 1, Priority = 4, SubroutineNumber = "SR3", ThresholdValue = 20 });
            return counter;
        }

        private static PulseTrainOutput PulseTrainOutput()
        {
            // Software limits are disabled yet set to -1000 and 1000, so the limit values are
            // filled in whatever the flag says. The velocity and acceleration values all differ.
            return new PulseTrainOutput
            {
                Address = "%PTO0",
                Symbol = "Axis",
                GlobalIndex = 3,
                Type = PtoTypeEnum.Pwm,
                Preset = 500,
                Adjustable = false,
                UseDoubleWord = true,
                SignalFrequency = 100,
                PtoObject = new PtoObject
                {
                    OutputModeFirstOutput = "%Q0.0",
                    OutputModeSecondOutput = "%Q0.1",
                    BacklashCompensation = 5,
                    SoftwareLimitsEnable = false,
                    SoftwareLowLimit = -1000,
                    SoftwareHighLimit = 1000,
                    MaximumVelocity = 5000,
                    StartVelocity = 10,
                    StopVelocity = 20,
                    MaximumAcceleration = 2000,
                    MaximumDeceleration = 3000,
                    FastStopDeceleration = 4000,
                    RefInputEnable = true,
                    RefInput = "%I0.1",
                    ZPhaseInputEnable = true,
                    ZPhaseInput = "%I0.2",
                    ProbeInputEnable = true,
                    ProbeInput = "%I0.3"
                }
            };
        }

        internal static void AssertHardware(ProjectDescriptor loaded)
        {
            PlcEntity plc = loaded.HardwareConfiguration.Plc;
            Assert.Equal("TMC2SL1", plc.Cartridge2.Reference);
            Assert.Equal(BaudRate.Baud38400, plc.SerialLineConfiguration.Baud);
            Assert.Equal(TransmissionMode.Ascii, plc.SerialLineConfiguration.ModbusEntity.TransmissionMode);
            // The cast makes both arguments ushort, so Assert.Equal compares values of one type.
            Assert.Equal((ushort)8, plc.SerialLineConfiguration.IoScannerEntity.Devices[0].Channels[0].WriteLength);
            // The u suffix makes 20 a uint, matching ThresholdValue.
            Assert.Equal(20u, plc.Cpu.HighSpeedCounters[0].Thresholds[1].ThresholdValue);
            Assert.Equal("254", plc.Cpu.EthernetConfiguration.ModbusTcpSlave.Devices[0].ChannelUnitId);
        }
    }
}
