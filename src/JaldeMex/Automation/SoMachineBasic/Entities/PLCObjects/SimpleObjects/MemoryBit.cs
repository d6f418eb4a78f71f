namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects
{
    /// <summary>
    /// Memory bit (%Mi).
    /// </summary>
    public class MemoryBit : BasePlcObject
    {
    }
}
