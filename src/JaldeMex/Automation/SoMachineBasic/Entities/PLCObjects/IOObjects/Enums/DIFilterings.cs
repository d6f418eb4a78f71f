namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums
{
    /// <summary>
    /// Input filtering of an expansion module's discrete input.
    /// </summary>
    public enum DIFilterings
    {
        FADI
    }
}
