namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums
{
    /// <summary>
    /// Function of a pulse train output channel.
    /// </summary>
    public enum PtoTypeEnum
    {
        DoNotUse,
        Pwm
    }
}
