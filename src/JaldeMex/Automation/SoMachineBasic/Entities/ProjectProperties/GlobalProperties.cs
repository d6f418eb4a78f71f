namespace JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties
{
    /// <summary>
    /// The project-wide properties: user, company and project information, protections, remote addresses, modems and download settings.
    /// </summary>
    public class GlobalProperties
    {
        public GlobalProperties()
            : this(true)
        {
        }

        /// <summary>
        /// With initialize, every part is created with its defaults; without, the parts stay null for a reader to fill.
        /// </summary>
        public GlobalProperties(bool initialize)
        {
            if (initialize)
            {
                UserInformations = new UserInformations();
                CompanyInformations = new CompanyInformations();
                ProjectInformations = new ProjectInformations(true);
                ProjectProtection = new ProjectProtection();
                ApplicationProtection = new ApplicationProtection();
                RemoteIpAddresses = new RemoteAddresses();
                ModemConfigurations = new ModemConfigurations();
                DownloadSettings = new DownloadSettings();
            }
        }

        public UserInformations UserInformations { get; set; }

        public CompanyInformations CompanyInformations { get; set; }

        public ProjectInformations ProjectInformations { get; set; }

        public ProjectProtection ProjectProtection { get; set; }

        public ApplicationProtection ApplicationProtection { get; set; }

        public RemoteAddresses RemoteIpAddresses { get; set; }

        public ModemConfigurations ModemConfigurations { get; set; }

        public DownloadSettings DownloadSettings { get; set; }

        public bool KeepModbusParameters { get; set; }

        public string UnitId { get; set; }
    }
}
