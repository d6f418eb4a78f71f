namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities
{
    /// <summary>
    /// A cartridge plugged into the controller.
    /// </summary>
    public class CartridgeObject : ControllerBaseObject
    {
    }
}
