namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects
{
    /// <summary>
    /// The PTO part of a controller's technical configuration.
    /// </summary>
    public interface IPtoTechnicalConfiguration
    {
    }
}
