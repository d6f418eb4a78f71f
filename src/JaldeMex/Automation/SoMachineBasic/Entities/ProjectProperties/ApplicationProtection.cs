using System.Security;

namespace JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties
{
    /// <summary>
    /// The password protection of the application in the controller, for upload and for download.
    /// </summary>
    public class ApplicationProtection
    {
        public bool Active { get; set; }

        public SecureString Password { get; set; }

        public bool DownloadActive { get; set; }

        public SecureString DownloadPassword { get; set; }
    }
}
