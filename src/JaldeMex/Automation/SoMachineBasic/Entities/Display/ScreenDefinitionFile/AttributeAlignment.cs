using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile
{
    /// <summary>
    /// An alignment a screen zone attribute can take.
    /// </summary>
    public class AttributeAlignment
    {
        public AlignmentType Alignment { get; set; }
    }
}
