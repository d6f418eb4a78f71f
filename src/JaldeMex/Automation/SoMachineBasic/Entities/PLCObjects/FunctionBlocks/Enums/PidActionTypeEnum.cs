namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums
{
    /// <summary>
    /// Direction of a PID block's action; files store the member name.
    /// </summary>
    public enum PidActionTypeEnum
    {
        Reverse,
        Direct
    }
}
