namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum
{
    /// <summary>
    /// The size of the screen font.
    /// </summary>
    public enum FontSize
    {
        Small
    }
}
