namespace JaldeMex.Automation.SoMachineBasic.Entities.Display
{
    /// <summary>
    /// The kind of data an allocated display data object holds.
    /// </summary>
    public enum DataObjectType
    {
        None
    }
}
