namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums
{
    /// <summary>
    /// Type a function block parameter is compiled to.
    /// </summary>
    public enum FbCompiledType
    {
        Undefined,
        Word,
        DoubleWord,
        String
    }
}
