using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// Timer block (%TMi): type, preset and time base, adjustable, retentive or dynamic preset.
    /// </summary>
    public class TimerTM : BasePlcObject
    {
        public TimerTM()
        {
            Type = TimerTypeEnum.TON;
            Preset = GetMaxPresetValue;
            Base = TimerTimeBaseEnum.TimeBase_S;
            Adjustable = true;
        }

        public TimerTypeEnum Type { get; set; }

        public ushort Preset { get; set; }

        public TimerTimeBaseEnum Base { get; set; }

        public bool Adjustable { get; set; }

        public bool IsRetentive { get; set; }

        public bool IsDynamicPreset { get; set; }

        /// <summary>
        /// Largest preset a timer word holds; also the preset of a new timer.
        /// </summary>
        public ushort GetMaxPresetValue
        {
            get { return 32767; }
        }
    }
}
