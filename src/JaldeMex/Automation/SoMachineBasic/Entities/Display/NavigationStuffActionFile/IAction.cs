namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// What a display action does when its event fires (a function or a navigation).
    /// </summary>
    public interface IAction
    {
    }
}
