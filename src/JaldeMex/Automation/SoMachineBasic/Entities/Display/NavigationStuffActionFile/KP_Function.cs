using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// A display action that runs a built-in function with parameters.
    /// </summary>
    public class KP_Function : IAction
    {
        public KP_Function()
        {
            Parameters = new Collection<IDataObject>();
        }

        public FunctionType FunctionId { get; set; }
        public Collection<IDataObject> Parameters { get; set; }
    }
}
