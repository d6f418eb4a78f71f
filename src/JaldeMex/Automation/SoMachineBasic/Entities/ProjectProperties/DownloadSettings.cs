namespace JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties
{
    /// <summary>
    /// What a download to the controller resets and what it sends along with the program.
    /// </summary>
    public class DownloadSettings
    {
        public bool ResetMemories { get; set; }

        public bool DownloadSymbolsComments { get; set; }

        public bool DownloadWatchLists { get; set; }

        public bool DownloadPouNamesComments { get; set; }

        public bool DownloadRungNamesComments { get; set; }

        public bool DownloadIlComments { get; set; }

        public bool DownloadFrontPageProperties { get; set; }

        public bool DownloadCompanyProperties { get; set; }

        public bool DownloadProjectInfo { get; set; }
    }
}
