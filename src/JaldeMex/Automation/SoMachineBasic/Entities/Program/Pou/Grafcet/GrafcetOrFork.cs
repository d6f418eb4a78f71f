using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet
{
    /// <summary>
    /// An OR divergence of a grafcet chart: one incoming link, several outgoing links.
    /// </summary>
    public class GrafcetOrFork : GrafcetElementBase<IGrafcetElement, Collection<IGrafcetElement>>
    {
        public GrafcetOrFork()
        {
            To = new Collection<IGrafcetElement>();
        }
    }
}
