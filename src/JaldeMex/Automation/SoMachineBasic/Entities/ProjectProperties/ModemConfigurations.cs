/*
 * List of modem settings for the project, each stored as a serial line configuration entity; the
 * constructor creates it empty so callers can add without a null check.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;

namespace JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties
{
    /// <summary>
    /// The modem configurations known to the project.
    /// </summary>
    public class ModemConfigurations
    {
        public ModemConfigurations()
        {
            ModemConfigurationEntities = new Collection<SerialLineConfigurationEntity>();
        }

        public Collection<SerialLineConfigurationEntity> ModemConfigurationEntities { get; set; }
    }
}
