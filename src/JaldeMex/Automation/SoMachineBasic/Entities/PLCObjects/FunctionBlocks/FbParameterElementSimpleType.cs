namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// Function block parameter holding a plain value of type T.
    /// </summary>
    public class FbParameterElementSimpleType<T> : FbParameterElementBase<T>
    {
    }
}
