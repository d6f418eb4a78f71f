namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum
{
    /// <summary>
    /// Which attribute of a screen zone an attribute list sets.
    /// </summary>
    public enum AttributeTypeEnum
    {
        BackgroundColor
    }
}
