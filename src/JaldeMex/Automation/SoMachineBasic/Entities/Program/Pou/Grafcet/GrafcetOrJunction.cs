using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet
{
    /// <summary>
    /// An OR convergence of a grafcet chart: several incoming links, one outgoing link.
    /// </summary>
    public class GrafcetOrJunction : GrafcetElementBase<Collection<IGrafcetElement>, IGrafcetElement>
    {
        public GrafcetOrJunction()
        {
            From = new Collection<IGrafcetElement>();
        }
    }
}
