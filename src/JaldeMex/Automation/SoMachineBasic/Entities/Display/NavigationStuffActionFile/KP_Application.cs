/*
 * Holds the whole display application of a project as plain settable properties, with no behavior
 * of its own.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// The display application of a project: zones, screens, formats, alarms, pages, actions and keys.
    /// </summary>
    public class KP_Application
    {
        /// <summary>
        /// Only the three collections are created here, so a new instance starts with empty alarm,
        /// page and action lists, while the zones and the screen file stay null until set.
        /// </summary>
        public KP_Application()
        {
            AlarmBits = new Collection<KP_Alarm>();
            Pages = new Collection<KP_Page>();
            Actions = new Collection<KP_Action>();
        }

        public uint Version { get; set; }
        public string Language { get; set; }
        public KP_Zone MonitoringZone { get; set; }
        public KP_Zone AlarmZone { get; set; }
        public KP_Zone AlarmHistoryZone { get; set; }
        public ScreenFile ScreenDefinitionFile { get; set; }
        public DateFormat DateFormat { get; set; }
        public TimeFormat TimeFormat { get; set; }
        /// <summary>
        /// This is a ushort, so the password value ranges from 0 to 65535.
        /// </summary>
        public ushort Password { get; set; }
        public bool IsSetupAppProtected { get; set; }
        public string F1Key { get; set; }
        public string F2Key { get; set; }
        public byte HomePageIndex { get; set; }
        public byte MultilingualSupport { get; set; }
        /// <summary>
        /// The setters allow a collection to be replaced, even with null, so readers cannot rely on
        /// the constructor's instances still being there.
        /// </summary>
        public Collection<KP_Alarm> AlarmBits { get; set; }
        public Collection<KP_Page> Pages { get; set; }
        public Collection<KP_Action> Actions { get; set; }
    }
}
