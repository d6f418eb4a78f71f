using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;

namespace JaldeMex.Automation.SoMachineBasic.Entities
{
    /// <summary>
    /// The hardware side of the project: the controller and everything attached to it.
    /// </summary>
    public class HardwareConfiguration
    {
        public PlcEntity Plc { get; set; }
    }
}
