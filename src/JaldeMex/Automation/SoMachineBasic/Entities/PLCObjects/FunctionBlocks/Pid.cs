/*
 * Stores the configuration of a PID block as independent auto properties. Addresses, coefficients
 * and limits stay strings, so nothing here parses, checks or links them, and no change events are
 * raised.
 */
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// PID block: its words, options and coefficients, kept as the addresses or values the user typed.
    /// </summary>
    public class Pid : BasePlcObject
    {
        /// <summary>
        /// Each assignment sets member 0 of its enum, which is the value the property would hold
        /// anyway. CorrectorDynamic is not set here and also starts at its only member, Normal.
        /// </summary>
        public Pid()
        {
            Type = PidTypeEnum.Pid;
            CorrectorType = PidCorrectorTypeEnum.PID;
            ActionType = PidActionTypeEnum.Reverse;
            LimitsModeType = PidGenericTypeEnum.Bit_2;
            ManualModeType = PidGenericTypeEnum.Bit_2;
        }

        public PidTypeEnum Type { get; set; }

        /// <summary>
        /// Holds the text as the user typed it and is null until set. Word addresses and plain
        /// values share this string type.
        /// </summary>
        public string WordAddress { get; set; }

        /// <summary>
        /// Clearing this flag does not clear PidStates. No flag in this class touches another
        /// property.
        /// </summary>
        public bool PidStatesEnabled { get; set; }

        public string PidStates { get; set; }

        public string Measurement { get; set; }

        public bool ConversionAuthorized { get; set; }

        public string ConversionMinValue { get; set; }

        public string ConversionMaxValue { get; set; }

        public bool AlarmsActivated { get; set; }

        public string AlarmLowValue { get; set; }

        public string AlarmLowOutput { get; set; }

        public string AlarmHighValue { get; set; }

        public string AlarmHighOutput { get; set; }

        public string Setpoint { get; set; }

        public PidCorrectorTypeEnum CorrectorType { get; set; }

        public string ProportionalCoefficient { get; set; }

        public string IntegralActionCoefficient { get; set; }

        public string DerivativeActionCoefficient { get; set; }

        /// <summary>
        /// SamplingPeriod is a string as well, so no unit or range is applied to it here.
        /// </summary>
        public string SamplingPeriod { get; set; }

        public bool AtModeAuthorized { get; set; }

        public string CorrectorDynamicWord { get; set; }

        public string Trigger { get; set; }

        public PidActionTypeEnum ActionType { get; set; }

        public string ActionBit { get; set; }

        /// <summary>
        /// LimitsModeType and ManualModeType share PidGenericTypeEnum but are separate values; both
        /// start at Bit_2.
        /// </summary>
        public PidGenericTypeEnum LimitsModeType { get; set; }

        public string LimitsBit { get; set; }

        public string MinLimit { get; set; }

        public string MaxLimit { get; set; }

        public PidGenericTypeEnum ManualModeType { get; set; }

        public string ManualModeBit { get; set; }

        public string ManualModeOutput { get; set; }

        public string AnalogOutput { get; set; }

        public bool PwmOutputEnabled { get; set; }

        public string PwmPeriod { get; set; }

        public string PwmOutputBit { get; set; }

        public PidCorrectorDynamicEnum CorrectorDynamic { get; set; }

        public bool MeasureRangeAuthorized { get; set; }

        public string MeasureRangeMinValue { get; set; }

        public string MeasureRangeMaxValue { get; set; }

        public bool FilterAuthorized { get; set; }

        public string FilterValue { get; set; }
    }
}
