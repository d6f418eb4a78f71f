using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// What a display key event does: a function or a navigation.
    /// </summary>
    public class KP_Action
    {
        public EventType Event { get; set; }
        public IAction DoAction { get; set; }
    }
}
