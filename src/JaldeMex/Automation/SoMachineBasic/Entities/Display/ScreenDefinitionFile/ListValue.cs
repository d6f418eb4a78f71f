using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile
{
    /// <summary>
    /// Where and how a screen zone shows a list value.
    /// </summary>
    public class ListValue
    {
        public int VerticalOffset { get; set; }
        public int HorizontalOffset { get; set; }
        public AlignmentType Alignment { get; set; }
    }
}
