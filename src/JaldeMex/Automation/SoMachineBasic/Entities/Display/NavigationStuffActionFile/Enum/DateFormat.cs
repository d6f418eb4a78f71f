namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum
{
    /// <summary>
    /// How the display shows dates.
    /// </summary>
    public enum DateFormat
    {
        DDMMMYYYY,
        EddMMMyy
    }
}
