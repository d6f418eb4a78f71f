namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum
{
    /// <summary>
    /// The kind of a screen widget.
    /// </summary>
    public enum WidgetType
    {
        Icon
    }
}
