namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum
{
    /// <summary>
    /// The kind of memory object a display value shows.
    /// </summary>
    public enum MemoryType
    {
        Word
    }
}
