/*
 * Maps entity types to serializer adapter types, each with an inclusive version range, and builds
 * adapter instances on demand for a given type and project version. On construction, Initialize
 * reads a set of versions from the management level service and registers adapter definitions for
 * every listed entity type, each bounded below by one of those versions and above by a shared
 * version. GetSerializerAdapter looks up the list for the exact Type and takes the first
 * definition whose range contains the requested version. When none matches, it closes
 * DefaultXmlSerializerAdapter<> over the type instead, then creates the adapter by reflection and
 * seeds its Value. A separate write flag starts false and is set or cleared only through its own
 * two methods.
 */
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Com;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.CopyPaste;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Drive;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Grafcet;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Pto;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.DataLogging;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display.UserLabels;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.UserLabels;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.ElementBase;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Metadatas;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.CopyPaste;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Com;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.DataLogging;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.UserDefineFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;
using JaldeMex.Automation.SoMachineBasic.Entities.Program;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.Entities.Report;
using DataLoggingBlockAdapter = JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.DataLogging.DataLoggingBlockAdapter;
using DataLoggingRecordAdapter = JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.DataLogging.DataLoggingRecordAdapter;
using BuscouplerModuleExtensionMetadataAdapter = JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.BuscouplerModuleExtensionMetadataAdapter;
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer
{
    /// <summary>
    /// 	The class XmlSerializerProvider implements the interface ITypeSerializerProvider
    /// </summary>
    public class XmlSerializerProvider : ITypeSerializerProvider
    {
        /// <summary>
        /// 	The structure AdapterDefinition
        /// </summary>
        private struct AdapterDefinition
        {
            /// <summary>
            /// The adapter class to construct for the mapped entity type. GetSerializerAdapter
            /// treats a null value here as "no matching definition", which is exactly what a
            /// default-initialised struct holds.
            /// </summary>
            public Type AdapterType;
            /// <summary>
            /// Inclusive lower bound, compared with the requested version through Version's
            /// comparison operators. A requested version equal to this bound still matches the
            /// definition.
            /// </summary>
            public Version MinimumSupportedVersion;
            /// <summary>
            /// Inclusive upper bound. Every registration made in Initialize passes the same value,
            /// miniumFileByVersion, here, so the ranges built there differ only in their lower
            /// bound.
            /// </summary>
            public Version MaximumSupportedVersion;
        }

        #region Fields

        /// <summary>
        /// Keyed by the exact Type given as T to AddSerializerAdapter. Each list keeps its
        /// definitions in the order they were added, which is also the order the lookup scans them.
        /// Because T is constrained to class, no value type can ever become a key.
        /// </summary>
        private readonly Dictionary<Type, List<AdapterDefinition>> _registeredAdapters;
        /// <summary>
        /// Holds the definitions appended by AddFallbackAdapter, in call order. This list is kept
        /// apart from the per-type dictionary and is not indexed by entity type.
        /// </summary>
        private readonly List<AdapterDefinition> _registeredFallbacks;
        /// <summary>
        /// Queried during Initialize for the version bounds, and passed unchanged to every adapter
        /// constructor that GetSerializerAdapter invokes.
        /// </summary>
        private readonly IManagementLevelService _managementLevelService;

        /// <summary>
        /// Backing field for WriteUsed. It changes only through SetWriteUsed and UnsetWriteUsed;
        /// neither registration nor lookup reads or writes it.
        /// </summary>
        private bool _writeUsed;
        #endregion

        #region Constructors

        /// <summary>
        /// 	The constructor of the class XmlSerializerProvider
        /// </summary>
        public XmlSerializerProvider(IManagementLevelService managementLevelService)
        {
            // Both collections must exist before Initialize runs, because every
            // AddSerializerAdapter call it makes writes into _registeredAdapters. Calling
            // Initialize before these assignments would throw a NullReferenceException.
            _registeredFallbacks = new List<AdapterDefinition>();
            _registeredAdapters = new Dictionary<Type, List<AdapterDefinition>>();
            // Assigned before Initialize because Initialize reads every version bound from this
            // service. A null service therefore makes construction fail with a
            // NullReferenceException at the first GetProjectVersion call.
            _managementLevelService = managementLevelService;
            _writeUsed = false;
            // Registration runs once per instance, so each provider starts with the same table.
            // Later AddSerializerAdapter calls append to that table rather than replacing it.
            Initialize();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            //Use minimumVersion to avoid collision with multiple adaptaters for the same object type but for different version
            Version v3_4 = this._managementLevelService.GetProjectVersion(ManagementLevel.Easy);
            // Each local holds whatever the service returns for one ManagementLevel. The local
            // names are only labels; the actual values, and how they order against each other,
            // come from the service at construction time and not from this code.
            Version v3_7 = this._managementLevelService.GetProjectVersion(ManagementLevel.Advance);
            Version v3_9 = this._managementLevelService.GetProjectVersion(ManagementLevel.Expert);
            this._managementLevelService.GetProjectVersion(ManagementLevel.M221Books1);
            Version v3_5 = this._managementLevelService.GetProjectVersion(ManagementLevel.M221Books2);
            Version v3_4_5 = this._managementLevelService.GetProjectVersion(ManagementLevel.M221Books3);
            Version v3_10 = this._managementLevelService.GetProjectVersion(ManagementLevel.M241Controller);
            this._managementLevelService.GetProjectVersion(ManagementLevel.M241Controller2);
            Version v4_0_13_2 = this._managementLevelService.GetProjectVersion(ManagementLevel.Dedicated);
            this._managementLevelService.GetProjectVersion(ManagementLevel.M580Books);
            Version v3_12 = this._managementLevelService.GetProjectVersion(ManagementLevel.M580Analog);
            Version v4_2 = this._managementLevelService.GetProjectVersion(ManagementLevel.Extendable);
            this._managementLevelService.GetProjectVersion(ManagementLevel.M251Controller);
            this._managementLevelService.GetProjectVersion(ManagementLevel.G120Drives);
            Version v3_4_2 = this._managementLevelService.GetProjectVersion(ManagementLevel.MF2A);
            Version v4_3 = this._managementLevelService.GetProjectVersion(ManagementLevel.MF2B);
            this._managementLevelService.GetProjectVersion(ManagementLevel.MF2C);
            // Used as the upper bound of every range registered below. Any requested version above
            // this value matches no registered definition, so the lookup falls through to
            // DefaultXmlSerializerAdapter for that type.
            Version miniumFileByVersion = this._managementLevelService.GetProjectVersion(ManagementLevel.MF2E);

            #region FunctionBlocks

            // Each call builds one AdapterDefinition and appends it to the list for the type
            // argument, which becomes the dictionary key; the Type argument is the adapter that
            // will be constructed later. All of these function block entries take v3_4 as their
            // lower bound.
            AddSerializerAdapter<Counter>(typeof(CounterFunctionBlockAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<Drum>(typeof(DrumBlockAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<FastCounter>(typeof(FastCounterFunctionBlockAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<HighSpeedCounter>(typeof(HighSpeedCounterFunctionBlockAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<MessageBlock>(typeof(MessageFunctionBlockAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<Pid>(typeof(PidBlockAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<Register>(typeof(RegisterBlockAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<TimerTM>(typeof(TimerBlockAdapter), v3_4, miniumFileByVersion);

            #endregion

            #region Project properties

            // These project property adapters share the v3_4 lower bound. A requested version
            // below it finds no match and gets the default adapter instead of the one named here.
            AddSerializerAdapter<ProjectDescriptor>(typeof(ProjectDescriptorAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<SoftwareConfiguration>(typeof(SoftwareConfigurationAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<FastTaskConfiguration>(typeof(FastTaskConfigurationAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<MastTaskConfiguration>(typeof(MastTaskConfigurationAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<CpuBehaviorConfiguration>(typeof(CpuBehaviorConfigurationAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<MemoryAllocationEntity>(typeof(MemoryAllocationEntityAdapter), v3_4, miniumFileByVersion);

            #endregion

            #region Hardware topology

            // Keys are exact types. An entity whose runtime type derives from one of these, but is
            // not itself registered, never reaches the adapter listed here; the lookup treats it
            // as an unknown type.
            AddSerializerAdapter<HardwareConfiguration>(typeof(HardwareConfigurationAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<PlcEntity>(typeof(PlcEntityAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<CpuDeviceObject>(typeof(CpuDeviceObjectAdapter), v3_4, miniumFileByVersion);

            // The Ethernet and Modbus entities register independently of the hardware
            // configuration entries above, so each can be given a different range without
            // affecting the others.
            AddSerializerAdapter<EthernetEntity>(typeof(EthernetEntityAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<ModbusEntity>(typeof(ModbusEntityAdapter), v3_4, miniumFileByVersion);

            AddSerializerAdapter<SerialLineEntity>(typeof(SerialLineEntityAdapter), v3_4, miniumFileByVersion);
            // From here the serial line sub-entities use v3_10 as their lower bound, while
            // SerialLineEntity just above uses v3_4. For a requested version at least v3_4 but
            // below v3_10, the parent entity gets its registered adapter while these children get
            // the default one.
            AddSerializerAdapter<SerialLineModbusEntity>(typeof(SerialLineModbusEntityAdapter), v3_10, miniumFileByVersion);
            AddSerializerAdapter<SerialLineAsciiEntity>(typeof(SerialLineAsciiEntityAdapter), v3_10, miniumFileByVersion);
            AddSerializerAdapter<SerialLineDisplayEntity>(typeof(SerialLineDisplayEntityAdapter), v3_10, miniumFileByVersion);
            AddSerializerAdapter<SerialLineIoScannerEntity>(typeof(SerialLineIoScannerEntityAdapter), v3_10, miniumFileByVersion);
            AddSerializerAdapter<SerialLineIoScannerDeviceEntity>(typeof(SerialLineIoScannerDeviceEntityAdapter), v3_10, miniumFileByVersion);
            AddSerializerAdapter<SerialLineIoScannerInitRequestEntity>(typeof(SerialLineIoScannerInitRequestEntityAdapter), v3_10, miniumFileByVersion);
            AddSerializerAdapter<SerialLineIoScannerChannelEntity>(typeof(SerialLineIoScannerChannelEntityAdapter), v3_10, miniumFileByVersion);

            // DynamiqueEnumType and CartridgeObject return to the v3_4 lower bound, so they are
            // not tied to the v3_10 bound of the serial line entries just above.
            AddSerializerAdapter<DynamiqueEnumType>(typeof(DynamiqueEnumTypeAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<CartridgeObject>(typeof(CartridgeObjectAdapter), v3_4, miniumFileByVersion);

            #endregion

            #region Project properties

            // This region name repeats an earlier one. Registrations are keyed only by type, so
            // the grouping into regions has no effect on lookup.
            AddSerializerAdapter<GlobalProperties>(typeof(GlobalPropertiesAdapter), v3_4, miniumFileByVersion);

            AddSerializerAdapter<RemoteAddresses>(typeof(RemoteAddressesAdapter), v3_4, miniumFileByVersion);

            AddSerializerAdapter<DownloadSettings>(typeof(DownloadSettingsAdapter), v3_4, miniumFileByVersion);
            
            // UserSettings is the only entry in this group with v3_4_2 as its lower bound, so its
            // adapter is selected only for requested versions at or above that value.
            AddSerializerAdapter<UserSettings>(typeof(UserSettingsAdapter), v3_4_2, miniumFileByVersion);

            // The periodic, event and free POU entities and their container each get their own
            // entry. A POU instance is matched by its own runtime type and not through
            // ProgramOrganizationUnits.
            AddSerializerAdapter<PeriodicPou>(typeof(PeriodicPouAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<EventPou>(typeof(EventPouAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<FreePou>(typeof(FreePouAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<ProgramOrganizationUnits>(typeof(ProgramOrganizationUnitsAdapter), v3_4, miniumFileByVersion);

            AddSerializerAdapter<IlLadderPou>(typeof(IlLadderPouAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<Subroutine>(typeof(SubroutineAdapter), v3_4, miniumFileByVersion);

            // Rung, ladder and instruction line entities are separate keys, so serializing a rung
            // resolves the adapter for each nested entity type by its own lookup.
            AddSerializerAdapter<RungEntity>(typeof(RungEntityAdapter), v3_4, miniumFileByVersion);

            AddSerializerAdapter<LadderEntity>(typeof(LadderEntityAdapter), v3_4, miniumFileByVersion);

            AddSerializerAdapter<InstructionLineEntity>(typeof(InstructionLineEntityAdapter), v3_4, miniumFileByVersion);

            // The watch list and its items are registered apart; removing either entry sends only
            // that type to the default adapter.
            AddSerializerAdapter<WatchListEntity>(typeof(WatchListEntityAdapter), v3_4, miniumFileByVersion);

            AddSerializerAdapter<WatchListItemEntity>(typeof(WatchListItemEntityAdapter), v3_4, miniumFileByVersion);

            #endregion

            #region Simple objects

            // Memory, system and constant objects each map to a dedicated adapter with the same
            // v3_4 lower bound. These are the common bounds for the plain data objects in this
            // region.
            AddSerializerAdapter<MemoryBit>(typeof(MemoryBitAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<MemoryWord>(typeof(MemoryWordAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<SystemWord>(typeof(SystemWordAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<MemoryDoubleWord>(typeof(MemoryDoubleWordAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<MemoryFloat>(typeof(MemoryFloatAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<ConstantFloat>(typeof(ConstantFloatAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<ConstantDoubleWord>(typeof(ConstantDoubleWordAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<ConstantWord>(typeof(ConstantWordAdapter), v3_4, miniumFileByVersion);

            // CustomSymbol and the three information entities below also use v3_4; nothing in this
            // table links them to the project descriptor registered earlier.
            AddSerializerAdapter<CustomSymbol>(typeof(CustomSymbolAdapter), v3_4, miniumFileByVersion);

            AddSerializerAdapter<CompanyInformations>(typeof(CompanyInformationsAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<ProjectInformations>(typeof(ProjectInformationsAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<UserInformations>(typeof(UserInformationsAdapter), v3_4, miniumFileByVersion);

            // The project and application protection entities register side by side with identical
            // ranges.
            AddSerializerAdapter<ProjectProtection>(typeof(ProjectProtectionAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<ApplicationProtection>(typeof(ApplicationProtectionAdapter), v3_4, miniumFileByVersion);

            AddSerializerAdapter<TechnicalConfiguration>(typeof(TechnicalConfigurationAdapter), v3_4, miniumFileByVersion);

            // The I/O entities from here to Threshold all share the v3_4 lower bound, so any
            // requested version within [v3_4, miniumFileByVersion] resolves each of them to its
            // listed adapter.
            AddSerializerAdapter<RemoteServer>(typeof(RemoteServerAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<EthernetIpEntity>(typeof(EthernetIpEntityAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<AnalogIO>(typeof(AnalogIOAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<AnalogIoStatus>(typeof(AnalogIoStatusAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<DiscretInput>(typeof(DiscretInputAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<DiscretOutput>(typeof(DiscretOutputAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<ReflexOutput>(typeof(ReflexOutputAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<PulseTrainOutput>(typeof(PulseTrainOutputAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<Threshold>(typeof(ThresholdAdapter), v3_4, miniumFileByVersion);

            // BitForDrum and DedicatedInput are keyed apart from the Drum function block
            // registered at the top, so each type needs its own entry.
            AddSerializerAdapter<BitForDrum>(typeof(BitForDrumAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<DedicatedInput>(typeof(DedicatedInputAdapter), v3_4, miniumFileByVersion);

            // Step is a separate key from GrafcetStep and from the Grafcet node entities
            // registered later; similar names do not share adapters.
            AddSerializerAdapter<Step>(typeof(StepAdapter), v3_4, miniumFileByVersion);

            AddSerializerAdapter<StepCounter>(typeof(StepCounterAdapter), v3_4, miniumFileByVersion);

            AddSerializerAdapter<ShiftBitRegister>(typeof(ShiftBitRegisterAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<ScheduleBlock>(typeof(ScheduleBlockAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<GrafcetStep>(typeof(GrafcetStepAdapter), v3_4, miniumFileByVersion);

            // DeviceObject is keyed separately from CpuDeviceObject above, so an object whose
            // runtime type is CpuDeviceObject resolves to CpuDeviceObjectAdapter and never to
            // DeviceObjectAdapter.
            AddSerializerAdapter<DeviceObject>(typeof(DeviceObjectAdapter), v3_4, miniumFileByVersion);

            // CryptedProject and PublicProperties use the same v3_4 range as the rest of this
            // region.
            AddSerializerAdapter<CryptedProject>(typeof(CryptedProjectAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<PublicProperties>(typeof(PublicPropertiesAdapter), v3_4, miniumFileByVersion);

            #endregion

            // These three entries each use a different lower bound (v3_7, v3_9 and v3_5), so
            // whether PTO, serial line configuration or network objects get their own adapter
            // depends on where the requested version falls against each of those values.
            AddSerializerAdapter<PtoObject>(typeof(PtoObjectAdapter), v3_7, miniumFileByVersion);
            AddSerializerAdapter<SerialLineConfigurationEntity>(typeof(SerialLineConfigurationEntityAdapter), v3_9, miniumFileByVersion);
            AddSerializerAdapter<NetworkObject>(typeof(NetworkObjectAdapter), v3_5, miniumFileByVersion);
            #region Function Blocks Motion

            //PTO
            AddSerializerAdapter<MotionTaskTable>(typeof(MotionTaskTableAdapter), v3_4_5, miniumFileByVersion);
            // MotionTaskTable and MotionStep use v3_4_5, while the PTO axis command blocks further
            // down use v3_7. The two groups can therefore resolve differently for the same
            // requested version.
            AddSerializerAdapter<MotionStep>(typeof(MotionStepAdapter), v3_4_5, miniumFileByVersion);

            // DigitalIoScanner and the two register I/O scanner entries below start at v4_0_13_2.
            AddSerializerAdapter<DigitalIoScanner>(typeof(DigitalIoScannerAdapter), v4_0_13_2, miniumFileByVersion);
            #endregion
            AddSerializerAdapter<RegisterIoScanner>(typeof(RegisterIoScannerAdapter), v4_0_13_2, miniumFileByVersion);
            AddSerializerAdapter<RegisterIoScannerStatus>(typeof(RegisterIoScannerStatusAdapter), v4_0_13_2, miniumFileByVersion);
            // Add adapter Send Receive line
            AddSerializerAdapter<ReadVarBasic>(typeof(ReadVarBasicAdapter), v3_7, miniumFileByVersion);
            // The send and receive blocks form two groups: these variable blocks start at v3_7 and
            // the SMS blocks below start at v3_5.
            AddSerializerAdapter<SendRecvMsgBasic>(typeof(SendRecvMsgBasicAdapter), v3_7, miniumFileByVersion);
            AddSerializerAdapter<WriteReadVarBasic>(typeof(WriteReadVarBasicAdapter), v3_7, miniumFileByVersion);
            AddSerializerAdapter<WriteVarBasic>(typeof(WriteVarBasicAdapter), v3_7, miniumFileByVersion);

            // Both SMS entities share v3_5 as their lower bound.
            AddSerializerAdapter<SendRecvSMS>(typeof(SendRecvSMSAdapter), v3_5, miniumFileByVersion);
            AddSerializerAdapter<SendRecvSmsString>(typeof(SendRecvSmsStringAdapter), v3_5, miniumFileByVersion);

            #region Function Blocks Motion
            //PTO
            AddSerializerAdapter<McAbortTriggerPto>(typeof(McAbortTriggerPtoAdapter), v3_7, miniumFileByVersion);
            // Each PTO motion command block has its own entity type and adapter type, all with
            // v3_7 as lower bound. A new command block needs its own registration, because no
            // entry here covers other types.
            AddSerializerAdapter<McHaltPto>(typeof(McHaltPtoAdapter), v3_7, miniumFileByVersion);
            AddSerializerAdapter<McHomePto>(typeof(McHomePtoAdapter), v3_7, miniumFileByVersion);
            AddSerializerAdapter<McMoveAbsolutePto>(typeof(McMoveAbsolutePtoAdapter), v3_7, miniumFileByVersion);
            AddSerializerAdapter<McMoveRelativePto>(typeof(McMoveRelativePtoAdapter), v3_7, miniumFileByVersion);
            AddSerializerAdapter<McMoveVelocityPto>(typeof(McMoveVelocityPtoAdapter), v3_7, miniumFileByVersion);

            AddSerializerAdapter<McPowerPto>(typeof(McPowerPtoAdapter), v3_7, miniumFileByVersion);
            AddSerializerAdapter<McReadActualPositionPto>(typeof(McReadActualPositionPtoAdapter), v3_7, miniumFileByVersion);
            AddSerializerAdapter<McReadActualVelocityPto>(typeof(McReadActualVelocityPtoAdapter), v3_7, miniumFileByVersion);
            AddSerializerAdapter<McReadAxisErrorPto>(typeof(McReadAxisErrorPtoAdapter), v3_7, miniumFileByVersion);

            AddSerializerAdapter<McReadMotionStatePto>(typeof(McReadMotionStatePtoAdapter), v3_7, miniumFileByVersion);
            AddSerializerAdapter<McReadParameterPto>(typeof(McReadParameterPtoAdapter), v3_7, miniumFileByVersion);
            AddSerializerAdapter<McReadStsPto>(typeof(McReadStsPtoAdapter), v3_7, miniumFileByVersion);
            AddSerializerAdapter<McResetPto>(typeof(McResetPtoAdapter), v3_7, miniumFileByVersion);

            AddSerializerAdapter<McSetPositionPto>(typeof(McSetPositionPtoAdapter), v3_7, miniumFileByVersion);
            AddSerializerAdapter<McStopPto>(typeof(McStopPtoAdapter), v3_7, miniumFileByVersion);
            AddSerializerAdapter<McTouchProbePto>(typeof(McTouchProbePtoAdapter), v3_7, miniumFileByVersion);
            AddSerializerAdapter<McWriteParameterPto>(typeof(McWriteParameterPtoAdapter), v3_7, miniumFileByVersion);
            #endregion

            // ModemConfigurations uses v3_9, the same bound as SerialLineConfigurationEntity
            // earlier.
            AddSerializerAdapter<ModemConfigurations>(typeof(ModemConfigurationsAdapter), v3_9, miniumFileByVersion);

            #region Function Blocks Motion
            //PTO
            AddSerializerAdapter<McMotionTaskPto>(typeof(McMotionTaskPtoAdapter), v3_4_5, miniumFileByVersion);
            // McMotionTaskPto, registered just above, uses v3_4_5 like the motion task table,
            // while the PTO technical configuration here uses v3_7.
            AddSerializerAdapter<PtoTechnicalConfiguration>(typeof(PtoTechnicalConfigurationAdapter), v3_7, miniumFileByVersion);
            #endregion

            // The communication technical configuration shares v3_7 with the PTO one above.
            AddSerializerAdapter<ComTechnicalConfiguration>(typeof(ComTechnicalConfigurationAdapter), v3_7, miniumFileByVersion);

            #region Function blocks parameters

            //Com
            AddSerializerAdapter<FbParameterElementEnumType<FBComLinkParameterEnums>>(typeof(FbParameterElementEnumTypeAdapter<FBComLinkParameterEnums>), v3_7, miniumFileByVersion);
            // Closed generic types are distinct dictionary keys, so each enum argument needs its
            // own entry. A FbParameterElementEnumType over an enum with no registration gets
            // DefaultXmlSerializerAdapter closed over that exact parameter type.
            AddSerializerAdapter<FbParameterElementEnumType<FBComObjTypeParameterEnums>>(typeof(FbParameterElementEnumTypeAdapter<FBComObjTypeParameterEnums>), v3_7, miniumFileByVersion);

            //PTO
            AddSerializerAdapter<FbParameterElementEnumType<PtoAxis>>(typeof(FbParameterElementEnumTypeAdapter<PtoAxis>), v3_7, miniumFileByVersion);
            // The PTO parameter enums each map to the adapter closed over the same enum argument.
            // Keeping the two generic arguments identical is what pairs each entity with its
            // matching adapter.
            AddSerializerAdapter<FbParameterElementEnumType<BufferMode>>(typeof(FbParameterElementEnumTypeAdapter<BufferMode>), v3_7, miniumFileByVersion);
            AddSerializerAdapter<FbParameterElementEnumType<HomeMode>>(typeof(FbParameterElementEnumTypeAdapter<HomeMode>), v3_7, miniumFileByVersion);
            AddSerializerAdapter<FbParameterElementEnumType<Direction>>(typeof(FbParameterElementEnumTypeAdapter<Direction>), v3_7, miniumFileByVersion);
            AddSerializerAdapter<FbParameterElementEnumType<PtoParameter>>(typeof(FbParameterElementEnumTypeAdapter<PtoParameter>), v3_7, miniumFileByVersion);
            AddSerializerAdapter<FbParameterElementEnumType<AxisState>>(typeof(FbParameterElementEnumTypeAdapter<AxisState>), v3_7, miniumFileByVersion);
            // PtoMotionTaskTable parameters use v3_4_5, matching the motion task entities, rather
            // than the v3_7 used by the other PTO parameter enums.
            AddSerializerAdapter<FbParameterElementEnumType<PtoMotionTaskTable>>(typeof(FbParameterElementEnumTypeAdapter<PtoMotionTaskTable>), v3_4_5, miniumFileByVersion);

            AddSerializerAdapter<FbParameterElementRangeType<Int32>>(typeof(FbParameterElementRangeTypeAdapter<Int32>), v3_7, miniumFileByVersion);
            // The Int16 range parameter starts at v4_0_13_2, while the Int32 one above starts at
            // v3_7. Each generic argument is looked up independently, so one can match while the
            // other falls back.
            AddSerializerAdapter<FbParameterElementRangeType<Int16>>(typeof(FbParameterElementRangeTypeAdapter<Int16>), v4_0_13_2, miniumFileByVersion);

            AddSerializerAdapter<FbParameterElementSimpleType<Int32>>(typeof(FbParameterElementSimpleTypeAdapter<Int32>), v3_7, miniumFileByVersion);
            // Simple-type parameters over Int32 and String are both registered at v3_7; other
            // element types of this generic are not covered.
            AddSerializerAdapter<FbParameterElementSimpleType<String>>(typeof(FbParameterElementSimpleTypeAdapter<String>), v3_7, miniumFileByVersion);

            #endregion

            #region Metadatas

            // Metadata entities use the same dictionary as all other types. The isMetadata flag
            // given to GetSerializerAdapter is passed to the adapter constructor whether or not
            // the type is registered here.
            AddSerializerAdapter<DeviceMetadata>(typeof(DeviceMetadataAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<MetaDataEntity>(typeof(MetaDataEntityAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<NameMetadata>(typeof(NameMetadataAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<ObjectMetadata>(typeof(ObjectMetadataAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<PouMetadata>(typeof(PouMetadataAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<GrafcetPouMetadata>(typeof(GrafcetPouMetadataAdapter), v3_4, miniumFileByVersion);
            // GrafcetNodePouMetadata maps to GrafcetPouNodeMetadataAdapter; only this call links
            // them, so the word order of the two names plays no part in lookup.
            AddSerializerAdapter<GrafcetNodePouMetadata>(typeof(GrafcetPouNodeMetadataAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<RungMetadata>(typeof(RungMetadataAdapter), v3_4, miniumFileByVersion);
            // The user function and user function block metadata entries below start at v3_12.
            AddSerializerAdapter<UserFunctionPouMetadata>(typeof(UserFunctionPouMetadataAdapter), v3_12, miniumFileByVersion);
            AddSerializerAdapter<UserFunctionBlockPouMetadata>(typeof(UserFunctionBlockPouMetadataAdapter), v3_12, miniumFileByVersion);
            AddSerializerAdapter<UserFunctionBlockMetadata>(typeof(UserFunctionBlockMetadataAdapter), v3_12, miniumFileByVersion);
            AddSerializerAdapter<LoopCondLabelRelationMetadata>(typeof(LoopCondLabelRelationMetadataAdapter), v3_12, miniumFileByVersion);
            AddSerializerAdapter<TempMemoryRelationMetadata>(typeof(TempMemoryRelationMetadataAdapter), v3_12, miniumFileByVersion);

            // MultiOperandRangesMetadata is the only metadata entry starting at v4_2.
            AddSerializerAdapter<MultiOperandRangesMetadata>(typeof(MultiOperandRangesMetadataAdapter), v4_2, miniumFileByVersion);
            #endregion

            #region Display


            // Adapter names need not mirror entity names: KP_Application maps to
            // DisplayConfigurationAdapter. This registration is the only link between the two.
            AddSerializerAdapter<KP_Application>(typeof(DisplayConfigurationAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<KP_Page>(typeof(KP_PageAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<KP_Action>(typeof(KP_ActionAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<KP_Zone>(typeof(KP_ZoneAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<KP_Object>(typeof(KP_ObjectAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<KP_Alarm>(typeof(KP_AlarmAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<KP_Attribute>(typeof(KP_AttributeAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<KP_Navigation>(typeof(KP_NavigationAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<Label>(typeof(LabelAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<WordValue>(typeof(WordValueAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<KP_Function>(typeof(KP_FunctionAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<MemoryValue>(typeof(MemoryValueAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<PageParameter>(typeof(PageParameterAdapter), v3_4, miniumFileByVersion);
            // BarGraph_VuMeter maps to BarGraphAdapter, and DateSystem further down maps to
            // DateAdapter; again, only these calls pair them.
            AddSerializerAdapter<BarGraph_VuMeter>(typeof(BarGraphAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<BitValue>(typeof(BitValueAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<TemporaryVariable>(typeof(TemporaryVariableAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<TemporaryStrVariable>(typeof(TemporaryStrVariableAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<Image>(typeof(ImageAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<IoValue>(typeof(IoValueAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<Text>(typeof(TextAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<DateSystem>(typeof(DateAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<AllocatedDataObject>(typeof(AllocatedDataObjectAdapter), v3_4, miniumFileByVersion);
            // NullValue and ErrorValue below are ordinary registered types; the lookup gives them
            // no special handling.
            AddSerializerAdapter<NullValue>(typeof(NullValueAdapter), v3_4, miniumFileByVersion);

            AddSerializerAdapter<ListValue>(typeof(ListValueAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<Zone>(typeof(ZoneAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<ObjectInfo>(typeof(ObjectInfoAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<ObjectZone>(typeof(ObjectZoneAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<Screen>(typeof(ScreenAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<BackgroundLine>(typeof(BackgroundLineAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<BackgroundObject>(typeof(BackGroundObjectAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<ScreenFile>(typeof(ScreenFileAdapter), v3_4, miniumFileByVersion);
            // The screen file, configuration and summary entities share the v3_4 range used by the
            // entire display region.
            AddSerializerAdapter<Configuration>(typeof(ConfigurationAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<ScreenSummary>(typeof(ScreenSummaryAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<DisplayMode>(typeof(DisplayModeAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<ScrollBar>(typeof(ScrollBarAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<ForegroundZone>(typeof(ForegroundZoneAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<Widget>(typeof(WidgetAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<AttributeList>(typeof(AttributeListAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<AttributeType>(typeof(AttributeTypeAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<AttributeOffset>(typeof(AttributeOffsetAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<AttributeFont>(typeof(AttributeFontAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<AttributeAlignment>(typeof(AttributeAlignmentAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<ErrorValue>(typeof(ErrorValueAdapter), v3_4, miniumFileByVersion);

            #endregion

            #region Report

            // The report and sub-report configurations are separate keys with identical ranges.
            AddSerializerAdapter<ReportConfiguration>(typeof(ReportConfigurationAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<SubReportConfiguration>(typeof(SubReportConfigurationAdapter), v3_4, miniumFileByVersion);

            // PageSetup uses v3_4 like the rest of the report group.
            AddSerializerAdapter<PageSetup>(typeof(PageSetupAdapter), v3_4, miniumFileByVersion);



            #endregion

            #region UserLabels

            // All four user label entities start at v3_10, unlike the display region above, which
            // starts at v3_4.
            AddSerializerAdapter<UserLabelLanguage>(typeof(UserLabelLanguageAdapter), v3_10, miniumFileByVersion);
            AddSerializerAdapter<UserLabelMnemonic>(typeof(UserLabelMnemonicAdapter), v3_10, miniumFileByVersion);
            AddSerializerAdapter<UserLabelTranslation>(typeof(UserLabelTranslationAdapter), v3_10, miniumFileByVersion);
            AddSerializerAdapter<DisplayUserLabelsConfiguration>(typeof(DisplayUserLabelsConfigurationAdapter), v3_10, miniumFileByVersion);

            #endregion

            // ModuleExtensionObject is registered at v3_4, while BuscouplerModuleExtensionMetadata
            // at the end of this method uses v4_2; each is resolved by its own key.
            AddSerializerAdapter<ModuleExtensionObject>(typeof(ModuleExtensionObjectAdapter), v3_4, miniumFileByVersion);

            #region Grafcet
            // Every Grafcet node kind (step, transition, AND/OR junction and fork) is a distinct
            // type with its own adapter, all at v3_4.
            AddSerializerAdapter<GrafcetPou>(typeof(GrafcetPouAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<GrafcetNodeStep>(typeof(GrafcetNodeStepAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<GrafcetTransition>(typeof(GrafcetTransitionAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<GrafcetAndJunction>(typeof(GrafcetAndJunctionAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<GrafcetOrJunction>(typeof(GrafcetOrJunctionAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<GrafcetAndFork>(typeof(GrafcetAndForkAdapter), v3_4, miniumFileByVersion);
            AddSerializerAdapter<GrafcetOrFork>(typeof(GrafcetOrForkAdapter), v3_4, miniumFileByVersion);

            // GrafcetStepPou is keyed separately from GrafcetPou and from GrafcetStep.
            AddSerializerAdapter<GrafcetStepPou>(typeof(GrafcetStepPouAdapter), v3_4, miniumFileByVersion);
            #endregion

            // RtcFunctionBlock starts at v4_0_13_2, unlike the v3_4 function blocks at the top of
            // this method.
            AddSerializerAdapter<RtcFunctionBlock>(typeof(RtcFunctionBlockAdapter), v4_0_13_2, miniumFileByVersion);

            #region Function Blocks Motion
            //ATV320
            AddSerializerAdapter<FbParameterElementEnumType<DriveAxis>>(typeof(FbParameterElementEnumTypeAdapter<DriveAxis>), v3_7, miniumFileByVersion);
            // Unlike the DriveAxis parameter enum registered just above at v3_7, the drive command
            // blocks from here, and Drive itself, start at v4_0_13_2.
            AddSerializerAdapter<McPowerAtv>(typeof(McPowerAtvAdapter), v4_0_13_2, miniumFileByVersion);
            AddSerializerAdapter<McResetAtv>(typeof(McResetAtvAdapter), v4_0_13_2, miniumFileByVersion);
            AddSerializerAdapter<McJogAtv>(typeof(McJogAtvAdapter), v4_0_13_2, miniumFileByVersion);
            AddSerializerAdapter<McMoveVelocityAtv>(typeof(McMoveVelocityAtvAdapter), v4_0_13_2, miniumFileByVersion);
            AddSerializerAdapter<McReadMotionStateAtv>(typeof(McReadMotionStateAtvAdapter), v4_0_13_2, miniumFileByVersion);
            AddSerializerAdapter<McStopAtv>(typeof(McStopAtvAdapter), v4_0_13_2, miniumFileByVersion);
            AddSerializerAdapter<McReadStatusAtv>(typeof(McReadStatusAtvAdapter), v4_0_13_2, miniumFileByVersion);
            //PLC /ATV
            AddSerializerAdapter<Drive>(typeof(DriveAdapter), v4_0_13_2, miniumFileByVersion);
            #endregion


            #region Copy Paste

            // Most copy/paste entities start at v4_0_13_2. The user function, user function block
            // and watch list copy/paste entries below start at v3_12 instead.
            AddSerializerAdapter<MastPouCopyPaste>(typeof(MastPouCopyPasteAdapter), v4_0_13_2, miniumFileByVersion);
            AddSerializerAdapter<MastIlLadderPouCopyPaste>(typeof(MastIlLadderPouCopyPasteAdapter), v4_0_13_2, miniumFileByVersion);
            AddSerializerAdapter<MastGrafcetPouCopyPaste>(typeof(MastGrafcetPouCopyPasteAdapter), v4_0_13_2, miniumFileByVersion);

            AddSerializerAdapter<PeriodicPouCopyPaste>(typeof(PeriodicPouCopyPasteAdapter), v4_0_13_2, miniumFileByVersion);
            AddSerializerAdapter<EventPouCopyPaste>(typeof(EventPouCopyPasteAdapter), v4_0_13_2, miniumFileByVersion);
            AddSerializerAdapter<FreePouCopyPaste>(typeof(FreePouCopyPasteAdapter), v4_0_13_2, miniumFileByVersion);

            AddSerializerAdapter<RungCopyPaste>(typeof(RungCopyPasteAdapter), v4_0_13_2, miniumFileByVersion);

            // These copy/paste entities use v3_12, matching the user function entities they relate
            // to by name.
            AddSerializerAdapter<UserFunctionPouCopyPaste>(typeof(UserFunctionPouCopyPasteAdapter), v3_12, miniumFileByVersion);
            AddSerializerAdapter<UserFunctionBlockPouCopyPaste>(typeof(UserFunctionBlockPouCopyPasteAdapter), v3_12, miniumFileByVersion);

            // Watch List
            AddSerializerAdapter<WatchListCopyPaste>(typeof(WatchListCopyPasteAdapter), v3_12, miniumFileByVersion);

            // The I/O and communication copy/paste entities return to v4_0_13_2.
            AddSerializerAdapter<AnalogIoCopyPaste>(typeof(AnalogIoCopyPasteAdapter), v4_0_13_2, miniumFileByVersion);
            AddSerializerAdapter<HighSpeedCounterCopyPaste>(typeof(HighSpeedCounterCopyPasteAdapter), v4_0_13_2, miniumFileByVersion);
            AddSerializerAdapter<PulseTrainOutputCopyPaste>(typeof(PulseTrainOutputCopyPasteAdapter), v4_0_13_2, miniumFileByVersion);
            AddSerializerAdapter<SerialLineCopyPaste>(typeof(SerialLineCopyPasteAdapter), v4_0_13_2, miniumFileByVersion);
            AddSerializerAdapter<EthernetCopyPaste>(typeof(EthernetCopyPasteAdapter), v4_0_13_2, miniumFileByVersion);

            #endregion

            #region User Function and User Function Block

            //User Function
            AddSerializerAdapter<UserFunctionPou>(typeof(UserFunctionPouAdapter), v3_12, miniumFileByVersion);
            // The user function entities all start at v3_12.
            AddSerializerAdapter<UserFunctionObject>(typeof(UserFunctionObjectAdapter), v3_12, miniumFileByVersion);
            AddSerializerAdapter<UserFunctionWordObject>(typeof(UserFunctionWordObjectAdapter), v3_12, miniumFileByVersion);
            AddSerializerAdapter<UserFunctionDoubleObject>(typeof(UserFunctionDoubleObjectAdapter), v3_12, miniumFileByVersion);
            AddSerializerAdapter<UserFunctionFloatObject>(typeof(UserFunctionFloatObjectAdapter), v3_12, miniumFileByVersion);

            //User Function Block
            AddSerializerAdapter<UserFunctionBlockPou>(typeof(UserFunctionBlockPouAdapter), v3_12, miniumFileByVersion);
            AddSerializerAdapter<UserFunctionBlockIo>(typeof(UserFunctionBlockIoAdapter), v3_12, miniumFileByVersion);
            AddSerializerAdapter<UserDefineFunctionBlock>(typeof(UserDefineFunctionBlockAdapter), v3_12, miniumFileByVersion);
            AddSerializerAdapter<UserDefineFunctionBlockInput>(typeof(UserDefineFunctionBlockInputAdapter), v3_12, miniumFileByVersion);
            AddSerializerAdapter<UserDefineFunctionBlockOutput>(typeof(UserDefineFunctionBlockOutputAdapter), v3_12, miniumFileByVersion);
            // InstanceFunctionBlock and TemplateFunctionBlock are the only entries with v4_3 as
            // lower bound; the other user function block entries use v3_12.
            AddSerializerAdapter<InstanceFunctionBlock>(typeof(InstanceFunctionBlockAdapter), v4_3, miniumFileByVersion);
            AddSerializerAdapter<TemplateFunctionBlock>(typeof(TemplateFunctionBlockAdapter), v4_3, miniumFileByVersion);
            // The nested entries use v3_12 like the rest of the user function group.
            AddSerializerAdapter<NestedUdf>(typeof(NestedUdfAdapter), v3_12, miniumFileByVersion);
            AddSerializerAdapter<NestedUdfb>(typeof(NestedUdfbAdapter), v3_12, miniumFileByVersion);

            #endregion

            #region Data Logging
            // These names resolve through the using aliases at the top of this file to the
            // adapters in the DataLogging namespace.
            AddSerializerAdapter<DataLoggingRecord>(typeof(DataLoggingRecordAdapter), v3_12, miniumFileByVersion);
            AddSerializerAdapter<DataLoggingBlock>(typeof(DataLoggingBlockAdapter), v3_12, miniumFileByVersion);
            #endregion

            // This name resolves through its using alias to the adapter in the Adapters namespace.
            // It is registered at v4_2, the same lower bound as MultiOperandRangesMetadata.
            AddSerializerAdapter<BuscouplerModuleExtensionMetadata>(typeof(BuscouplerModuleExtensionMetadataAdapter), v4_2, miniumFileByVersion);
        }

        #endregion

        /// <summary>
        /// Gets the serializer adapter for the given type and version.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="version">The version.</param>
        /// <returns>
        /// An instance of ITypeSerializerAdapter
        /// </returns>
        /// <exception cref="System.ArgumentNullException">version</exception>
        /// <exception cref="System.InvalidOperationException">
        /// </exception>
        public ITypeSerializerAdapter GetSerializerAdapter(Type type, Version version, bool isMetadata)
        {
            // The null check runs before any lookup, so the Version comparisons below and every
            // adapter constructor receive a non-null version.
            if (version == null)
            {
                throw new ArgumentNullException("version");
            }

            // Starts as a default struct with AdapterType null. It stays that way when the type
            // has no list or when no range contains the version.
            var matchedAdapters = new AdapterDefinition();

            // Matching uses Type equality, so only the exact registered type matches; base types,
            // interfaces and other closed generics are not consulted.
            if (_registeredAdapters.TryGetValue(type, out var matchingDefinitions))
            {
                // Scans in registration order and takes the first definition whose inclusive range
                // contains version; FirstOrDefault yields a default struct when none match. For
                // example, if a type had ranges [A, M] and then [B, M], both containing the
                // version, the [A, M] definition is returned.
                matchedAdapters = matchingDefinitions.FirstOrDefault(a => a.MinimumSupportedVersion <= version && a.MaximumSupportedVersion >= version);
            }
            // A null AdapterType covers both an unknown type and a version outside every range,
            // and both lead to the generic default adapter. Because registration keys are always
            // class types, any value type always takes this branch.
            if (matchedAdapters.AdapterType == null)
            {
                // This call sits outside the try block. If the type cannot close
                // DefaultXmlSerializerAdapter<>, the exception from MakeGenericType reaches the
                // caller directly rather than as the InvalidOperationException below.
                matchedAdapters.AdapterType = typeof(DefaultXmlSerializerAdapter<>).MakeGenericType(type);
                // Gives the default definition a range containing exactly the requested version.
                matchedAdapters.MaximumSupportedVersion = version;
                matchedAdapters.MinimumSupportedVersion = version;
            }

            try
            {
                // Activator looks for a public constructor taking these four arguments in this
                // order, so every registered adapter type needs one. Passing this gives the
                // adapter a reference to the provider. The as cast yields null when the created
                // object does not implement ITypeSerializerAdapter.
                var result = (Activator.CreateInstance(matchedAdapters.AdapterType, this, _managementLevelService,
                                                     version, isMetadata) as ITypeSerializerAdapter);
                // A null result is returned as is, without touching Value.
                if (result != null)
                {
                    // A value type receives its default instance, boxed; for an int type Value
                    // becomes 0. Reference types receive null. Only unregistered types reach the
                    // value-type branch, since registered keys are classes.
                    if (type.IsValueType)
                    {
                        result.Value = Activator.CreateInstance(type);
                    }
                    else
                    {
                        result.Value = null;
                    }
                }

                // Every call returns a new adapter instance; nothing here caches instances between
                // calls.
                return result;
            }
            catch (Exception)
            {
                // Whatever the try block threw ends here, including a missing constructor and an
                // exception raised inside the adapter's own constructor, which Activator wraps in
                // a TargetInvocationException. Callers receive only this
                // InvalidOperationException.
                throw new InvalidOperationException(string.Format("Type {0} has no constructor with 2 arguments of type [ITypeSerializerProvider, Version]", type));
            }

        }

        /// <summary>
        /// Adds a serializer adapter that matches the given type.
        /// </summary>
        /// <typeparam name="T">The type of the serialized object.</typeparam>
        /// <param name="serializerType">The serializer type.</param>
        /// <param name="minSupportedVersion">The minimum supported SoMachine Basic profile.</param>
        /// <param name="maxSupportedVersion">The maximum supported SoMachine Basic profile.</param>
        public void AddSerializerAdapter<T>(Type serializerType, Version minSupportedVersion, Version maxSupportedVersion) where T : class
        {
            // The bounds are stored as given, with no check of their order or for null.
            var adapterDefinition = new AdapterDefinition { AdapterType = serializerType, MinimumSupportedVersion = minSupportedVersion, MaximumSupportedVersion = maxSupportedVersion };
            // An existing list is appended to, so registering the same type again adds an entry
            // rather than replacing one. Because the lookup takes the first match, a later
            // definition never wins for versions that an earlier one also covers.
            if (_registeredAdapters.ContainsKey(typeof(T)))
            {
                _registeredAdapters[typeof(T)].Add(adapterDefinition);
                return;
            }

            // The first definition for a type creates its list with that one entry.
            _registeredAdapters.Add(typeof(T), new List<AdapterDefinition> { adapterDefinition });
        }

        /// <summary>
        /// Adds a serializer fallback adapter.
        /// </summary>
        /// <param name="serializerType">The serializer type.</param>
        /// <param name="minSupportedVersion">The minimum supported SoMachine Basic profile.</param>
        /// <param name="maxSupportedVersion">The maximum supported SoMachine Basic profile.</param>
        public void AddFallbackAdapter(Type serializerType, Version minSupportedVersion, Version maxSupportedVersion)
        {
            // Builds the same record as AddSerializerAdapter, but without an entity type to key it
            // by.
            var adapterDefinition = new AdapterDefinition { AdapterType = serializerType, MinimumSupportedVersion = minSupportedVersion, MaximumSupportedVersion = maxSupportedVersion };

            // Appended in call order; duplicates are kept.
            _registeredFallbacks.Add(adapterDefinition);
        }

        /// <summary>
        /// Gets a value indicating whether write to the file was made.
        /// </summary>
        /// <value>
        /// <c>true</c> if a write was made; otherwise, <c>false</c>.
        /// </value>
        public bool WriteUsed
        {
            // Read-only view of the flag; it is false after construction until SetWriteUsed is
            // called.
            get
            {
                return this._writeUsed;
            }
        }

        /// <summary>
        /// Sets the flag FileWrite to true.
        /// </summary>
        public void SetWriteUsed()
        {
            // Stays true until UnsetWriteUsed is called; repeated calls have the same effect as
            // one.
            _writeUsed = true;
        }

        /// <summary>
        /// Sets the flag FileWrite to false.
        /// </summary>
        public void UnsetWriteUsed()
        {
            // Returns the flag to its constructed state, so a later SetWriteUsed call becomes
            // observable again through WriteUsed.
            _writeUsed = false;
        }
    }
}
