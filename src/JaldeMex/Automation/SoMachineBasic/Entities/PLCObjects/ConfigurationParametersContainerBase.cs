namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects
{
    /// <summary>
    /// Base of the configuration objects of a device (serial lines, PTO axes).
    /// </summary>
    public abstract class ConfigurationParametersContainerBase
    {
    }
}
