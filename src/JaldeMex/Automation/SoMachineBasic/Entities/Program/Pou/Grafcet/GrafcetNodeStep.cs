namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet
{
    /// <summary>
    /// A step of a grafcet chart: grid cell, initial flag and the IL/ladder code run while active.
    /// </summary>
    public class GrafcetNodeStep : GrafcetElementBase<IGrafcetElement, IGrafcetElement>
    {
        public GrafcetNodeStep()
            : this(0, 0, 0)
        {
        }

        public GrafcetNodeStep(int row, int column, int stepNumber)
        {
            Row = row;
            Column = column;
            StepIlLadderPou = new GrafcetStepPou(string.Empty, stepNumber);
        }

        public int Row { get; set; }

        public int Column { get; set; }

        public bool IsInitialStep { get; set; }

        public GrafcetStepPou StepIlLadderPou { get; set; }
    }
}
