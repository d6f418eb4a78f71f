namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// An alarm of the display application: the bit that raises it and its message.
    /// </summary>
    public class KP_Alarm
    {
        public IDataObject Bit { get; set; }
        public IDataObject Message { get; set; }
    }
}
