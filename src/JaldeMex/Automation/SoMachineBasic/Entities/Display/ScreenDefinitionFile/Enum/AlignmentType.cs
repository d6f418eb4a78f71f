namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum
{
    /// <summary>
    /// How a text is aligned on the screen.
    /// </summary>
    public enum AlignmentType
    {
        Left
    }
}
