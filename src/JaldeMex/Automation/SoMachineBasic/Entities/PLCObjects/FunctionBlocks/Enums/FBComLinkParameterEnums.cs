namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums
{
    /// <summary>
    /// Communication link used by a communication block.
    /// </summary>
    public enum FBComLinkParameterEnums
    {
        SerialLine1,
        SerialLine2,
        Ethernet
    }
}
