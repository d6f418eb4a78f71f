namespace JaldeMex.Automation.SoMachineBasic.Entities.Program
{
    /// <summary>
    /// The connection chosen for a ladder element; files store the member name.
    /// </summary>
    public enum Connections
    {
        None
    }
}
