namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile
{
    /// <summary>
    /// A foreground area of the screen.
    /// </summary>
    public class ForegroundZone
    {
        public int VerticalPosition { get; set; }
        public int HorizontalPosition { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public int Origin { get; set; }
    }
}
