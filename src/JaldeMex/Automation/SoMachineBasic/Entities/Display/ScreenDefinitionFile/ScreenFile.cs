using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile
{
    /// <summary>
    /// The screen definition file of the display: its named screens.
    /// </summary>
    public class ScreenFile
    {
        public ScreenFile()
        {
            Screens = new Collection<ScreenSummary>();
        }

        public Collection<ScreenSummary> Screens { get; set; }
    }
}
