using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile
{
    /// <summary>
    /// The attribute a screen zone attribute list sets.
    /// </summary>
    public class AttributeType
    {
        public AttributeTypeEnum TypeAttribute { get; set; }
    }
}
