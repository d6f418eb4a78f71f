namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects
{
    /// <summary>
    /// The communication part of a controller's technical configuration.
    /// </summary>
    public interface IComTechnicalConfiguration
    {
    }
}
