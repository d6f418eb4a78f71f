namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// PTO axis a motion block drives, one per pulse train output (%PTO0, %PTO1).
    /// </summary>
    public enum PtoAxis
    {
        Pto0,
        Pto1
    }
}
