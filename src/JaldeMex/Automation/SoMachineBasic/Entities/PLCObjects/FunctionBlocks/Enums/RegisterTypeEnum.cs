namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums
{
    /// <summary>
    /// Kind of register block; files store the member name.
    /// </summary>
    public enum RegisterTypeEnum
    {
        R_TRIG
    }
}
