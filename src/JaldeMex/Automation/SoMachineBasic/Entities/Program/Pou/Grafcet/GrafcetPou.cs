using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet
{
    /// <summary>
    /// A POU written as a grafcet chart: its steps, transitions, forks and junctions.
    /// </summary>
    public class GrafcetPou : ProgramOrganizationUnits
    {
        public GrafcetPou()
        {
            Elements = new Collection<IGrafcetElement>();
        }

        public Collection<IGrafcetElement> Elements { get; set; }
    }
}
