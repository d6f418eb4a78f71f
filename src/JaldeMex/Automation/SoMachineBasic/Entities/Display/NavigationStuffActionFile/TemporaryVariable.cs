namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// A temporary display variable, by index and name.
    /// </summary>
    public class TemporaryVariable : IDataObject
    {
        public int Index { get; set; }
        public string Name { get; set; }
    }
}
