using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile
{
    /// <summary>
    /// A scroll bar of the screen and the zone it scrolls.
    /// </summary>
    public class ScrollBar
    {
        public int VerticalPosition { get; set; }
        public int HorizontalPosition { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public int AttachedZoneId { get; set; }
        public Orientation Orientation { get; set; }
    }
}
