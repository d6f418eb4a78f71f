namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// A constant bit value shown on the display.
    /// </summary>
    public class BitValue : IDataObject
    {
        public bool Value { get; set; }
    }
}
