/*
 * Describes one display page and owns its zones and page-level actions; the constructor creates
 * both lists empty, while the strings, password and template keep their defaults.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// A page of the display application: its zones, actions and template.
    /// </summary>
    public class KP_Page
    {
        public KP_Page()
        {
            Zones = new Collection<KP_Zone>();
            Actions = new Collection<KP_Action>();
        }

        public string HelpText { get; set; }
        public string Name { get; set; }
        public string BackgroundName { get; set; }
        /// <summary>
        /// Password is a plain int with no range check here, and is 0 unless set.
        /// </summary>
        public int Password { get; set; }
        public bool IsReadOnly { get; set; }
        public TemplateType TemplateId { get; set; }
        public Collection<KP_Zone> Zones { get; set; }
        public Collection<KP_Action> Actions { get; set; }
    }
}
