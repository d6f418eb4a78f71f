namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums
{
    /// <summary>
    /// Kind of a motion task table step.
    /// </summary>
    public enum MotionStepTypeEnum
    {
        Trajectory
    }
}
