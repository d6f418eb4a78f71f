namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// A temporary display string variable, by index and name.
    /// </summary>
    public class TemporaryStrVariable : IDataObject
    {
        public int Index { get; set; }
        public string Name { get; set; }
    }
}
