using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// A zone of a display page and the objects it scrolls through.
    /// </summary>
    public class KP_Zone
    {
        public KP_Zone()
        {
            Objects = new Collection<KP_Object>();
        }

        public int Id { get; set; }
        public int NbVisibleElements { get; set; }
        public ScrollType Type { get; set; }
        public Collection<KP_Object> Objects { get; set; }
    }
}
