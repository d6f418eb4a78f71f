namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// A value shown or edited by a display object (bit, word, memory value, text, ...).
    /// </summary>
    public interface IDataObject
    {
    }
}
