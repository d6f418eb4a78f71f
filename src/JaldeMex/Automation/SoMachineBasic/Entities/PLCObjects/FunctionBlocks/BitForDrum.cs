using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// One output bit of a drum: its state at each step and the output it drives.
    /// </summary>
    public class BitForDrum
    {
        private const int StepCount = 8;

        public BitForDrum()
        {
            Steps = new Collection<Step>();
            for (int i = 0; i < StepCount; i++)
            {
                Steps.Add(new Step());
            }
        }

        public uint Index { get; set; }

        public Collection<Step> Steps { get; set; }

        public string Outputs { get; set; }
    }
}
