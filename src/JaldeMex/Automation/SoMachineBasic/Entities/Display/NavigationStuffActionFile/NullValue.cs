namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// The absence of a value in a display parameter.
    /// </summary>
    public class NullValue : IDataObject
    {
    }
}
