namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums
{
    /// <summary>
    /// Edge that triggers an event task; Deactivation when none does.
    /// </summary>
    public enum TriggerEventTypeEnum
    {
        Deactivation
    }
}
