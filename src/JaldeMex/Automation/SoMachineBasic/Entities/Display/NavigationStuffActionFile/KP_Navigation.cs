using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// A display action that navigates to a page with parameters.
    /// </summary>
    public class KP_Navigation : IAction
    {
        public KP_Navigation()
        {
            Parameters = new Collection<IDataObject>();
        }

        public string Name { get; set; }
        public NavigationHistoryType History { get; set; }
        public Collection<IDataObject> Parameters { get; set; }
    }
}
