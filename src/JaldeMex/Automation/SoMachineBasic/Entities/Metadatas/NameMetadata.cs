namespace JaldeMex.Automation.SoMachineBasic.Entities.Metadatas
{
    /// <summary>
    /// An index paired with a name, as the controller metadata stores it.
    /// </summary>
    public class NameMetadata
    {
        public int Index { get; set; }

        public string Name { get; set; }
    }
}
