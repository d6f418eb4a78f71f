/*
 * Settings holder for one analog channel, with IsInput telling whether it is an input or an
 * output. Every value is a plain property, with no range checks or defaults set here.
 */
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects
{
    /// <summary>
    /// An analog input or output channel with its range, filtering and temperature settings.
    /// </summary>
    public class AnalogIO : BasePlcObject
    {
        public DynamiqueEnumType Type { get; set; }

        public DynamiqueEnumType Scope { get; set; }

        public DynamiqueEnumType Sampling { get; set; }

        /// <summary>
        /// Minimum and Maximum are int, but FallbackValue is short, so a fallback can only be
        /// between -32768 and 32767.
        /// </summary>
        public int Minimum { get; set; }

        public int Maximum { get; set; }

        public short FallbackValue { get; set; }

        public string Units { get; set; }

        /// <summary>
        /// A new channel starts with IsInput false, the default for bool.
        /// </summary>
        public bool IsInput { get; set; }

        public int R { get; set; }

        public int B { get; set; }

        public int T { get; set; }

        public int Activation { get; set; }

        public int Reactivation { get; set; }

        public int InputFilter { get; set; }

        public double R1 { get; set; }

        public double R2 { get; set; }

        public double T1 { get; set; }

        public double T2 { get; set; }

        public bool ChartCalculation { get; set; }
    }
}
