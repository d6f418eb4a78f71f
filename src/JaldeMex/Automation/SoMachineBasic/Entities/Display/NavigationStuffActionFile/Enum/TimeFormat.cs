namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum
{
    /// <summary>
    /// How the display shows times.
    /// </summary>
    public enum TimeFormat
    {
        H24,
        ELocal
    }
}
