namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// Function block parameter whose value is one member of the enum T.
    /// </summary>
    public class FbParameterElementEnumType<T> : FbParameterElementBase<T>
    {
    }
}
