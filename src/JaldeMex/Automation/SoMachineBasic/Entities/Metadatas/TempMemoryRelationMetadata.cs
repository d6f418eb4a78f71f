using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Metadatas
{
    /// <summary>
    /// The temporary memory addresses that one rung of one section uses.
    /// </summary>
    public class TempMemoryRelationMetadata
    {
        public TempMemoryRelationMetadata()
        {
            TempMemoryAddress = new Collection<string>();
        }

        public int SectionNumber { get; set; }

        public int RungIndex { get; set; }

        public Collection<string> TempMemoryAddress { get; set; }
    }
}
