namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums
{
    /// <summary>
    /// Time base of a pulse train output.
    /// </summary>
    public enum PtoTimeBaseEnum
    {
        Periods1Ms
    }
}
