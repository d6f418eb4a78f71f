namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities
{
    /// <summary>
    /// How many objects of a kind are allocated; files store the member name.
    /// </summary>
    public enum AllocationModeEnum
    {
        FullOfMemory
    }
}
