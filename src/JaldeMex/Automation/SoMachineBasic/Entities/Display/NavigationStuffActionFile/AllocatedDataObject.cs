namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// A display data object allocated in controller memory: its kind and size.
    /// </summary>
    public class AllocatedDataObject : IDataObject
    {
        public DataObjectType TypeDataObject { get; set; }
        public uint Length { get; set; }
    }
}
