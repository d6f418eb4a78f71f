namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// A label shown on the display, by name.
    /// </summary>
    public class Label : IDataObject
    {
        public string Name { get; set; }
    }
}
