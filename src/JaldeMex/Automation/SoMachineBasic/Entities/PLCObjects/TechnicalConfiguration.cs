/*
 * Holds one device's capacity limits and memory layout figures as plain values. The PTO and
 * communication limits sit in separate objects that are assigned apart from this one.
 */
namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects
{
    /// <summary>
    /// Capacities and memory layout of a device, from the catalog.
    /// </summary>
    public class TechnicalConfiguration
    {
        /// <summary>
        /// Both sub-configurations start null. Code that reads PTO or communication limits must
        /// cope with a configuration in which they were never set.
        /// </summary>
        public IPtoTechnicalConfiguration PtoConfiguration { get; set; }

        public IComTechnicalConfiguration ComConfiguration { get; set; }

        public int Compatibility { get; set; }

        /// <summary>
        /// The counts and maximums below default to zero until they are set. Nothing in this class
        /// checks them or relates one to another.
        /// </summary>
        public int FastCounterMax { get; set; }

        public int FourInputsEventTask { get; set; }

        public int GrafcetBitsMax { get; set; }

        /// <summary>
        /// The RAM, EEPROM and metadata start and size fields are plain ints. This class does not
        /// tie a start to its size or check that two areas do not overlap.
        /// </summary>
        public int InternalRamStart { get; set; }

        public int LabelsMax { get; set; }

        public int LfRegistersMax { get; set; }

        public int MemoryConstantWordsMax { get; set; }

        public int MemoryWordsMax { get; set; }

        public int NumRelays { get; set; }

        public int NumRelaysMax { get; set; }

        public int NumTransistors { get; set; }

        public int NumTransistorsMax { get; set; }

        public int PidAmountMax { get; set; }

        public int PlcNumberSysBits { get; set; }

        public int PlcNumberSysWords { get; set; }

        public int PlcStartAddrSysBits { get; set; }

        public int PlcType { get; set; }

        public int TimersMax { get; set; }

        public int AnalogInputPrecision { get; set; }

        public int AnalogOutputPrecision { get; set; }

        public int StepCountersMax { get; set; }

        public int CountersMax { get; set; }

        public int DrumsMax { get; set; }

        public int ExternalRamSize { get; set; }

        public int ExternalRamSizeWithDisplay { get; set; }

        public int ExternalRamStart { get; set; }

        public int InternalRamAppStart { get; set; }

        public int InternalRamSize { get; set; }

        public int InternalBitsMax { get; set; }

        public int InternalEepromSize { get; set; }

        public int MetadataAreaSize { get; set; }

        public int ScheduleBlocksMax { get; set; }

        public int ShiftBitRegistersMax { get; set; }

        public int SubroutinesMax { get; set; }

        /// <summary>
        /// The three Support flags default to false, so a configuration that was never filled in
        /// reports none of these features.
        /// </summary>
        public bool SupportDoubleWord { get; set; }

        public bool SupportEvents { get; set; }

        public bool SupportFloatingPoint { get; set; }

        public int NumberOf1MsTimerBase { get; set; }

        public int UdfbInstanceMax { get; set; }

        public int UdfMax { get; set; }

        public int UdfObjectsMax { get; set; }
    }
}
