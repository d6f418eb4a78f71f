using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile
{
    /// <summary>
    /// How a screen zone shows its value and its selection, and where.
    /// </summary>
    public class DisplayMode
    {
        public int VerticalOffset { get; set; }
        public int HorizontalOffset { get; set; }
        public DisplayModeType Mode { get; set; }
        public SelectedModeType SelectedMode { get; set; }
    }
}
