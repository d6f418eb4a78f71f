namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum
{
    /// <summary>
    /// How a page navigation is kept in the navigation history.
    /// </summary>
    public enum NavigationHistoryType
    {
        New
    }
}
