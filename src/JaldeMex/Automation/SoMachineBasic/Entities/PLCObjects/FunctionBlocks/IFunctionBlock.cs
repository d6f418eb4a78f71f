namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// A function block addressed as %{AddressId}{index}, whose parameter elements can notify it of changes.
    /// </summary>
    public interface IFunctionBlock
    {
        string AddressId { get; }

        void SubscribeElementEvents();
    }
}
