namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums
{
    /// <summary>
    /// Dynamic of a PID corrector; files store the member name.
    /// </summary>
    public enum PidCorrectorDynamicEnum
    {
        Normal
    }
}
