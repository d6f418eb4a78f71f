/*
 * Axis settings of a pulse train output used as PTO, reached from PulseTrainOutput.PtoObject. The
 * constructor turns the software limits on but spans them over the whole int range, so they
 * restrict no position until they are narrowed.
 */
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects
{
    /// <summary>
    /// The axis configuration of a pulse train output used as PTO.
    /// </summary>
    public class PtoObject : ConfigurationParametersContainerBase
    {
        public PtoObject()
        {
            SoftwareLimitsEnable = true;
            // The low limit is -2147483648 and the high limit is 2147483647, so every int position
            // lies inside them.
            SoftwareLowLimit = int.MinValue;
            SoftwareHighLimit = int.MaxValue;
            // Maximum velocity, acceleration and deceleration all start at 100000, and the fast
            // stop deceleration starts at 5000. StartVelocity and StopVelocity stay at 0.
            MaximumVelocity = 100000u;
            MaximumAcceleration = 100000u;
            MaximumDeceleration = 100000u;
            FastStopDeceleration = 5000u;
        }

        /// <summary>
        /// OutputMode starts as PulseDirection, the first member of its enum.
        /// </summary>
        public PtoOutputMode OutputMode { get; set; }

        public string OutputModeFirstOutput { get; set; }

        public string OutputModeSecondOutput { get; set; }

        public ushort BacklashCompensation { get; set; }

        public bool SoftwareLimitsEnable { get; set; }

        public int SoftwareLowLimit { get; set; }

        public int SoftwareHighLimit { get; set; }

        public uint MaximumVelocity { get; set; }

        public uint StartVelocity { get; set; }

        public uint StopVelocity { get; set; }

        public uint MaximumAcceleration { get; set; }

        public uint MaximumDeceleration { get; set; }

        public uint FastStopDeceleration { get; set; }

        /// <summary>
        /// The reference, Z-phase and probe inputs all start disabled, and their input names stay
        /// null until set.
        /// </summary>
        public bool RefInputEnable { get; set; }

        public PtoRefInputType RefInputType { get; set; }

        public string RefInput { get; set; }

        public bool ZPhaseInputEnable { get; set; }

        public PtoRefInputType ZPhaseInputType { get; set; }

        public string ZPhaseInput { get; set; }

        public bool ProbeInputEnable { get; set; }

        public string ProbeInput { get; set; }
    }
}
