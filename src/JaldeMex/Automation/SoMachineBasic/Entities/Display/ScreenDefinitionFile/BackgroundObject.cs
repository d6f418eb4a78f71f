using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile
{
    /// <summary>
    /// A shape drawn on the screen background.
    /// </summary>
    public class BackgroundObject
    {
        public int VerticalOffset { get; set; }
        public int HorizontalOffset { get; set; }
        public BackgroundObjectType ObjectType { get; set; }
    }
}
