namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum
{
    /// <summary>
    /// The key event that triggers a display action.
    /// </summary>
    public enum EventType
    {
        PRESS
    }
}
