namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum
{
    /// <summary>
    /// The kind of I/O channel a display value shows.
    /// </summary>
    public enum IOType
    {
        Input
    }
}
