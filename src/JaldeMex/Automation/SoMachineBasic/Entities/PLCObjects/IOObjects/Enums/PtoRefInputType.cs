namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums
{
    /// <summary>
    /// Active level of a PTO reference or Z-phase input.
    /// </summary>
    public enum PtoRefInputType
    {
        Active
    }
}
