namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum
{
    /// <summary>
    /// The orientation of a screen scroll bar.
    /// </summary>
    public enum Orientation
    {
        Vertical
    }
}
