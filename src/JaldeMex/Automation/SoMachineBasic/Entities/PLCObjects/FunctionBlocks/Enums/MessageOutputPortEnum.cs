namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums
{
    /// <summary>
    /// Serial line a message block sends on; files store the member name.
    /// </summary>
    public enum MessageOutputPortEnum
    {
        SerialLine1,
        SerialLine2
    }
}
