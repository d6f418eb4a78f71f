using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet
{
    /// <summary>
    /// An AND divergence of a grafcet chart: one incoming link, several outgoing links.
    /// </summary>
    public class GrafcetAndFork : GrafcetElementBase<IGrafcetElement, Collection<IGrafcetElement>>
    {
        public GrafcetAndFork()
        {
            To = new Collection<IGrafcetElement>();
        }
    }
}
