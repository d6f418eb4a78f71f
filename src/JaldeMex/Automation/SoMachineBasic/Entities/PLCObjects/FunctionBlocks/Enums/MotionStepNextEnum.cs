namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums
{
    /// <summary>
    /// What a motion task table step does once it is done.
    /// </summary>
    public enum MotionStepNextEnum
    {
        Stop
    }
}
