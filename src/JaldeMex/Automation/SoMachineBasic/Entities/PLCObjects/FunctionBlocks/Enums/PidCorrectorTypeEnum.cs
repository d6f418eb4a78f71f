namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums
{
    /// <summary>
    /// Corrector used by a PID block; files store the member name.
    /// </summary>
    public enum PidCorrectorTypeEnum
    {
        PID
    }
}
