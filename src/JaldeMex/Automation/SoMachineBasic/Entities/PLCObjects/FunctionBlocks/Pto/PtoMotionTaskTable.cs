namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion task table (%MT) run by McMotionTaskPto.
    /// </summary>
    public enum PtoMotionTaskTable
    {
        Mt0
    }
}
