/*
 * One pulse output channel. Type chooses its function, and PtoObject holds the axis settings used
 * when the channel works as a PTO.
 */
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects
{
    /// <summary>
    /// A pulse train output channel (PLS, PWM, PTO or frequency generator).
    /// </summary>
    public class PulseTrainOutput : BasePlcObject
    {
        public PulseTrainOutput()
        {
            // Only Adjustable is set. Type starts as DoNotUse, TimeBase as Periods1Ms, and
            // PtoObject stays null until it is assigned.
            Adjustable = true;
        }

        public PtoObject PtoObject { get; set; }

        public int GlobalIndex { get; set; }

        public PtoTypeEnum Type { get; set; }

        public PtoTimeBaseEnum TimeBase { get; set; }

        /// <summary>
        /// Preset is a ushort, so it ranges from 0 to 65535.
        /// </summary>
        public ushort Preset { get; set; }

        public bool Adjustable { get; set; }

        public bool UseDoubleWord { get; set; }

        public string DedicatedOutput { get; set; }

        public int SignalFrequency { get; set; }
    }
}
