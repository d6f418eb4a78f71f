using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion task table (%MTi): the ordered motion steps a McMotionTaskPto block runs.
    /// </summary>
    public class MotionTaskTable : BasePlcObject
    {
        public MotionTaskTable()
        {
            MotionSteps = new Collection<MotionStep>();
        }

        public bool IsConfigured { get; set; }

        public Collection<MotionStep> MotionSteps { get; set; }

        public bool ProbeEventWindowOnly { get; set; }

        public string FirstPosition { get; set; }

        public string LastPosition { get; set; }
    }
}
