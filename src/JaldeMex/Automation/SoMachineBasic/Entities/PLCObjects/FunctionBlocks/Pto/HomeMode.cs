namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Homing sequence used by McHomePto.
    /// </summary>
    public enum HomeMode
    {
        PositionSetting
    }
}
