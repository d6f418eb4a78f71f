using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Metadatas
{
    /// <summary>
    /// The metadata of a grafcet POU and of its nodes.
    /// </summary>
    public class GrafcetPouMetadata
    {
        public GrafcetPouMetadata()
        {
            GrafcetNodePouMetadatas = new Collection<GrafcetNodePouMetadata>();
        }

        public int GrafcetNumber { get; set; }

        public string Name { get; set; }

        public string Comment { get; set; }

        public Collection<GrafcetNodePouMetadata> GrafcetNodePouMetadatas { get; set; }
    }
}
