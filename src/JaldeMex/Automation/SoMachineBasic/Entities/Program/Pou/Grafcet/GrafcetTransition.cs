using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet
{
    /// <summary>
    /// A transition of a grafcet chart: grid cell and the IL/ladder code of its condition.
    /// </summary>
    public class GrafcetTransition : GrafcetElementBase<IGrafcetElement, IGrafcetElement>
    {
        public GrafcetTransition()
            : this(0, 0)
        {
        }

        public GrafcetTransition(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; set; }

        public int Column { get; set; }

        public IlLadderPou TransitionPou { get; set; }
    }
}
