namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects
{
    /// <summary>
    /// Memory word (%MWi).
    /// </summary>
    public class MemoryWord : MemoryObject
    {
    }
}
