using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile
{
    /// <summary>
    /// A widget placed on the screen.
    /// </summary>
    public class Widget
    {
        public int VerticalPosition { get; set; }
        public int HorizontalPosition { get; set; }
        public WidgetType WidgetType { get; set; }
    }
}
