using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet
{
    /// <summary>
    /// An AND convergence of a grafcet chart: several incoming links, one outgoing link.
    /// </summary>
    public class GrafcetAndJunction : GrafcetElementBase<Collection<IGrafcetElement>, IGrafcetElement>
    {
        public GrafcetAndJunction()
        {
            From = new Collection<IGrafcetElement>();
        }
    }
}
