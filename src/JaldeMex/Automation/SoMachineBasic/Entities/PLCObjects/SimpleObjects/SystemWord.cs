namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects
{
    /// <summary>
    /// System word (%SWi).
    /// </summary>
    public class SystemWord : BasePlcObject
    {
    }
}
