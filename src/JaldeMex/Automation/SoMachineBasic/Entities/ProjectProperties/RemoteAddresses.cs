using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties
{
    /// <summary>
    /// The remote IP addresses known to the project.
    /// </summary>
    public class RemoteAddresses
    {
        public RemoteAddresses()
        {
            IpAddresses = new Collection<string>();
        }

        public Collection<string> IpAddresses { get; set; }
    }
}
