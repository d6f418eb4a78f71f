namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum
{
    /// <summary>
    /// The shape of a screen background object.
    /// </summary>
    public enum BackgroundObjectType
    {
        SQUARE
    }
}
