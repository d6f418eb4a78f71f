using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// The controller date and time shown on the display, with their formats.
    /// </summary>
    public class DateSystem : IDataObject
    {
        public DateFormat DateFormat { get; set; }
        public TimeFormat TimeFormat { get; set; }
    }
}
