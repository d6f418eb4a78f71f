namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// A parameter handed to a display page, by index.
    /// </summary>
    public class PageParameter : IDataObject
    {
        public int Index { get; set; }
    }
}
