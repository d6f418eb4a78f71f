namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities
{
    /// <summary>
    /// The allocation of one kind of object in the controller memory: the mode and the forced count.
    /// </summary>
    public class MemoryAllocationEntity
    {
        public MemoryAllocationEntity()
        {
            Allocation = AllocationModeEnum.FullOfMemory;
        }

        public AllocationModeEnum Allocation { get; set; }

        public int ForcedCount { get; set; }
    }
}
