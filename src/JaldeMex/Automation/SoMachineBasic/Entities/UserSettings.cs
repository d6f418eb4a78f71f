using System;
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;

namespace JaldeMex.Automation.SoMachineBasic.Entities
{
    /// <summary>
    /// The user's settings of the programming tool, shared through the single Instance.
    /// </summary>
    public class UserSettings
    {
        private static readonly UserSettings SharedInstance = new UserSettings();

        public UserSettings()
        {
            AlreadySavedList = new Collection<string>();
            GlobalIps = new Collection<string>();
            GlobalModems = new Collection<SerialLineConfigurationEntity>();
        }

        /// <summary>
        /// Raised by GlobalIpsUpdated once the global IP list has been refilled.
        /// </summary>
        public event EventHandler GlobalIpsChanged;

        /// <summary>
        /// Raised by GlobalModemsUpdated once the global modem list has been refilled.
        /// </summary>
        public event EventHandler GlobalModemsChanged;

        public static UserSettings Instance
        {
            get { return SharedInstance; }
        }

        /// <summary>
        /// The names of the settings present in the settings file; only these are written back.
        /// </summary>
        public Collection<string> AlreadySavedList { get; set; }

        public string PreferedPlcName { get; set; }

        public bool SmartCodingAutoCompletion { get; set; }

        public bool SmartCodingTooltipHelper { get; set; }

        public string LadderGridLinesStyle { get; set; }

        public string LadderShortcutSet { get; set; }

        public bool LadderUseOnlySymbols { get; set; }

        public bool LadderResetPointer { get; set; }

        public int LadderColumnCount { get; set; }

        public string LastFolderDialogPath { get; set; }

        public bool InvertHelpShortcut { get; set; }

        public DateTime LastLicenseCheck { get; set; }

        public bool AutoSave { get; set; }

        public int AutoSaveInterval { get; set; }

        public bool ShowComPorts { get; set; }

        public bool ShowNetManage { get; set; }

        public Collection<string> GlobalIps { get; set; }

        public Collection<SerialLineConfigurationEntity> GlobalModems { get; set; }

        public string DllVerifierLevel { get; set; }

        public bool MultipleViews { get; set; }

        public void GlobalIpsUpdated()
        {
            EventHandler handler = GlobalIpsChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public void GlobalModemsUpdated()
        {
            EventHandler handler = GlobalModemsChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
