namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// An image shown on the display, by name.
    /// </summary>
    public class Image : IDataObject
    {
        public string Name { get; set; }
    }
}
