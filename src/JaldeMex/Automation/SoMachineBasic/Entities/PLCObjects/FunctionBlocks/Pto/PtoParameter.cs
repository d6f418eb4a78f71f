namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// PTO axis parameter addressed by the read/write parameter blocks.
    /// </summary>
    public enum PtoParameter
    {
        MaxVelocity,
        MaxAcceleration,
        MaxDeceleration
    }
}
