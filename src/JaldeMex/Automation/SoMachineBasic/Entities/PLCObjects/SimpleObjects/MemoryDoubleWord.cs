namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects
{
    /// <summary>
    /// Memory double word (%MDi).
    /// </summary>
    public class MemoryDoubleWord : MemoryObject
    {
    }
}
