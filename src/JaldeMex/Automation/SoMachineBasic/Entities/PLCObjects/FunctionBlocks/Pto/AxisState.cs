namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// State of a PTO axis as reported by its status blocks.
    /// </summary>
    public enum AxisState
    {
        Disabled,
        Standstill,
        Homing,
        DiscreteMotion,
        ContinuousMotion,
        Stopping,
        ErrorStop
    }
}
