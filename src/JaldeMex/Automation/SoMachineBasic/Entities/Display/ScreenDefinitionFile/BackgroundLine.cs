namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile
{
    /// <summary>
    /// A line drawn on the screen background.
    /// </summary>
    public class BackgroundLine
    {
        public int HorizontalPosition { get; set; }
        public int VerticalPosition { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
