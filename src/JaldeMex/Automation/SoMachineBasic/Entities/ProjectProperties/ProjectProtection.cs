using System.Security;

namespace JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties
{
    /// <summary>
    /// The password protection of the project file.
    /// </summary>
    public class ProjectProtection
    {
        public bool Active { get; set; }

        public SecureString Password { get; set; }

        public bool CanView { get; set; }
    }
}
