namespace JaldeMex.Automation.SoMachineBasic.Entities.Metadatas
{
    /// <summary>
    /// The symbol and comment of one indexed object (a rung comment line, for instance).
    /// </summary>
    public class ObjectMetadata
    {
        public int Index { get; set; }

        public string Coment { get; set; }

        public string Symbol { get; set; }
    }
}
