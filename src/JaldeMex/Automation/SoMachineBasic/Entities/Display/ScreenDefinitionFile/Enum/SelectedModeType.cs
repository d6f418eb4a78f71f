namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum
{
    /// <summary>
    /// How a screen zone shows that it is selected.
    /// </summary>
    public enum SelectedModeType
    {
        None
    }
}
