/*
 * Holds one controller's upper limit on instances of each PTO motion function block type, as plain
 * integers. The TechnicalConfiguration class reaches these limits through its PtoConfiguration
 * property.
 */
namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects
{
    /// <summary>
    /// Maximum number of each PTO motion function block a controller supports.
    /// </summary>
    public class PtoTechnicalConfiguration : IPtoTechnicalConfiguration
    {
        /// <summary>
        /// Every limit defaults to zero until set. This class does not check that a value is
        /// non-negative, and it does not enforce the limit against a project.
        /// </summary>
        public int McPowerPtoMax { get; set; }

        public int McMoveVelPtoMax { get; set; }

        public int McMoveRelPtoMax { get; set; }

        public int McMoveAbsPtoMax { get; set; }

        public int McHomePtoMax { get; set; }

        public int McSetPosPtoMax { get; set; }

        public int McStopPtoMax { get; set; }

        public int McHaltPtoMax { get; set; }

        public int McReadActVelPtoMax { get; set; }

        public int McReadActPosPtoMax { get; set; }

        public int McReadStsPtoMax { get; set; }

        public int McReadMotionStatePtoMax { get; set; }

        public int McReadAxisErrorPtoMax { get; set; }

        public int McResetPtoMax { get; set; }

        public int McTouchProbePtoMax { get; set; }

        public int McAbortTriggerPtoMax { get; set; }

        public int McReadParPtoMax { get; set; }

        public int McWriteParPtoMax { get; set; }

        public int McMotionTaskPtoMax { get; set; }
    }
}
