namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums
{
    /// <summary>
    /// Kind of PID block; files store the member name.
    /// </summary>
    public enum PidTypeEnum
    {
        Pid
    }
}
