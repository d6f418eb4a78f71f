namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// A constant word value shown on the display.
    /// </summary>
    public class WordValue : IDataObject
    {
        public int Value { get; set; }
    }
}
