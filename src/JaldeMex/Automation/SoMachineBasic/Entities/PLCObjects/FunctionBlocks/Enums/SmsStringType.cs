namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums
{
    /// <summary>
    /// Kind of string held by an SMS block.
    /// </summary>
    public enum SmsStringType
    {
        MessageToBeSent
    }
}
