namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects
{
    /// <summary>
    /// Base of the memory objects (%MW, %MD, %MF), addressed from their index.
    /// </summary>
    public abstract class MemoryObject : BasePlcObject
    {
    }
}
