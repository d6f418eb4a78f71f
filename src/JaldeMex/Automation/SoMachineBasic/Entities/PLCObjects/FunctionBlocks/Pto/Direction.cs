namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Direction of a velocity move or a homing search.
    /// </summary>
    public enum Direction
    {
        Positive,
        Negative
    }
}
