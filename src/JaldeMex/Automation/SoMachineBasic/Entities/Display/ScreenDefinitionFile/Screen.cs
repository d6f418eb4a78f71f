/*
 * Groups everything placed on one screen: its fixed layout plus lists of zones, widgets,
 * background shapes and scroll bars.
 */
using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile
{
    /// <summary>
    /// One screen definition: its layout, zones, widgets, background objects and scroll bars.
    /// </summary>
    public class Screen
    {
        public Screen()
        {
            Zones = new Collection<Zone>();
            Widgets = new Collection<Widget>();
            BackgroundObjects = new Collection<BackgroundObject>();
            ScrollBars = new Collection<ScrollBar>();
        }

        /// <summary>
        /// The constructor leaves Configuration unset, unlike the four lists, so it is null until a
        /// caller assigns one.
        /// </summary>
        public Configuration Configuration { get; set; }
        public Collection<Zone> Zones { get; set; }
        public Collection<Widget> Widgets { get; set; }
        public Collection<BackgroundObject> BackgroundObjects { get; set; }
        public Collection<ScrollBar> ScrollBars { get; set; }
    }
}
