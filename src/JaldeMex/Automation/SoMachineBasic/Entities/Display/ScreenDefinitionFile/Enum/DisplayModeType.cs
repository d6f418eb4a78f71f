namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum
{
    /// <summary>
    /// How a screen zone shows its value.
    /// </summary>
    public enum DisplayModeType
    {
        Text
    }
}
