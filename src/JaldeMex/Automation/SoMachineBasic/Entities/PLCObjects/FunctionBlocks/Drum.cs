using System.Collections.ObjectModel;
using System.Linq;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// Drum block (%DRi): its output bits and its number of steps (1 to 8).
    /// </summary>
    public class Drum : BasePlcObject
    {
        private const int BitCount = 16;

        private const ushort MaxStepsNumber = 8;

        public Drum()
        {
            StepsNumber = MaxStepsNumber;
            Bits = new Collection<BitForDrum>();
            for (uint i = 0; i < BitCount; i++)
            {
                Bits.Add(new BitForDrum { Index = i });
            }
        }

        public Collection<BitForDrum> Bits { get; set; }

        public ushort StepsNumber { get; set; }

        /// <summary>
        /// True while the drum has its default steps number and no bit drives an output or uses a step.
        /// </summary>
        public override bool OnlyAddSymbolAndComment()
        {
            return StepsNumber == MaxStepsNumber
                && Bits.All(bit => string.IsNullOrEmpty(bit.Outputs) && bit.Steps.All(step => !step.Used && step.Available));
        }
    }
}
