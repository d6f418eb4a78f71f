using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet
{
    /// <summary>
    /// The IL/ladder code of a grafcet step, with the step number.
    /// </summary>
    public class GrafcetStepPou : IlLadderPou
    {
        public GrafcetStepPou()
        {
        }

        public GrafcetStepPou(string name, int stepNumber)
        {
            Name = name;
            StepNumber = stepNumber;
        }

        public int StepNumber { get; set; }
    }
}
