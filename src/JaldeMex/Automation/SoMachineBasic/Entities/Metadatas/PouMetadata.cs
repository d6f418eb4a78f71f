using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Metadatas
{
    /// <summary>
    /// The name, comment, section and rungs of a program organisation unit.
    /// </summary>
    public class PouMetadata
    {
        public PouMetadata()
        {
            Rungs = new Collection<RungMetadata>();
        }

        public Collection<RungMetadata> Rungs { get; set; }

        public int SectionNumber { get; set; }

        public int SrNumber { get; set; }

        public string Comment { get; set; }

        public string Name { get; set; }
    }
}
