namespace JaldeMex.Automation.SoMachineBasic.Entities.Metadatas
{
    /// <summary>
    /// The metadata of a step or transition of a grafcet chart, with its grid position.
    /// </summary>
    public class GrafcetNodePouMetadata : PouMetadata
    {
        public GrafcetNodePouMetadata()
        {
            Index = -1;
        }

        public bool IsTransition { get; set; }

        public int Row { get; set; }

        public int Column { get; set; }

        /// <summary>
        /// -1 when the node has no index.
        /// </summary>
        public int Index { get; set; }
    }
}
