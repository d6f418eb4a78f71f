namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects
{
    /// <summary>
    /// Memory floating point word (%MFi).
    /// </summary>
    public class MemoryFloat : MemoryObject
    {
    }
}
