using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile
{
    /// <summary>
    /// A font size a screen zone attribute can take.
    /// </summary>
    public class AttributeFont
    {
        public FontSize FontSize { get; set; }
    }
}
