using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder
{
    /// <summary>
    /// A POU written in IL/ladder, as a list of rungs.
    /// </summary>
    public class IlLadderPou : ProgramOrganizationUnits
    {
        public IlLadderPou()
        {
            RungEntities = new Collection<RungEntity>();
        }

        public Collection<RungEntity> RungEntities { get; set; }
    }
}
