namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// A fixed text shown on the display.
    /// </summary>
    public class Text : IDataObject
    {
        public string TextValue { get; set; }
    }
}
