namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// Function block parameter whose value of type T lies between MinValue and MaxValue.
    /// </summary>
    public class FbParameterElementRangeType<T> : FbParameterElementBase<T>
    {
    }
}
