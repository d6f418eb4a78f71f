using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile
{
    /// <summary>
    /// The fixed layout of a screen: background lines and foreground zones.
    /// </summary>
    public class Configuration
    {
        public Configuration()
        {
            BackgroundLines = new Collection<BackgroundLine>();
            ForegroundZones = new Collection<ForegroundZone>();
        }

        public Collection<BackgroundLine> BackgroundLines { get; set; }
        public Collection<ForegroundZone> ForegroundZones { get; set; }
    }
}
