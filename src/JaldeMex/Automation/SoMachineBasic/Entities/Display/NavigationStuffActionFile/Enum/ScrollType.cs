namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum
{
    /// <summary>
    /// The directions in which a display zone scrolls.
    /// </summary>
    public enum ScrollType
    {
        XY
    }
}
