using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities
{
    /// <summary>
    /// An expansion module on the controller's bus.
    /// </summary>
    public class ModuleExtensionObject : DeviceObject
    {
        public bool IsOptionnal { get; set; }

        public DIOFunctionalMode DIOFunctionalMode { get; set; }

        public int HoldupTime { get; set; }
    }
}
