namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums
{
    /// <summary>
    /// Type of the objects a communication block reads or writes.
    /// </summary>
    public enum FBComObjTypeParameterEnums
    {
        MemoryWord,
        MemoryBit
    }
}
