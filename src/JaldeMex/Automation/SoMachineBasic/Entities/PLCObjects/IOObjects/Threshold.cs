using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects
{
    /// <summary>
    /// A counter threshold and the event subroutine it triggers.
    /// </summary>
    public class Threshold
    {
        public uint Index { get; set; }

        public TriggerEventTypeEnum ThresholdType { get; set; }

        public int Priority { get; set; }

        public string SubroutineNumber { get; set; }

        public uint ThresholdValue { get; set; }
    }
}
