namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums
{
    /// <summary>
    /// Input filtering of a discrete input.
    /// </summary>
    public enum Filterings
    {
        FA
    }
}
