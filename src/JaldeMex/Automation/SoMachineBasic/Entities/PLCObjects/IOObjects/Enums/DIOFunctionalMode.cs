namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums
{
    /// <summary>
    /// Functional mode of a module's bidirectional discrete I/O.
    /// </summary>
    public enum DIOFunctionalMode
    {
        BidirectionalMode
    }
}
