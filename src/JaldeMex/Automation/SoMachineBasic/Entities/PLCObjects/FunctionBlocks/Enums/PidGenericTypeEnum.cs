namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums
{
    /// <summary>
    /// How a PID option (limits, manual mode) is driven; files store the member name.
    /// </summary>
    public enum PidGenericTypeEnum
    {
        Bit_2
    }
}
