/*
 * Models the halt motion block with deceleration, jerk ratio and buffer mode parameters. Each is
 * built read/write with its default, added to the base class elements and relayed through
 * ElementChanged.
 */
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion block that brings a PTO axis to a controlled halt.
    /// </summary>
    public class McHaltPto : PtoFunctionBlockBase
    {
        public McHaltPto()
        {
            Deceleration = FbParameterFactory.PositiveDoubleWord("Deceleration");
            // With int arguments this gives a range of 0 to 100 and a default of 0. The setter
            // keeps any value, because the bounds are not enforced.
            JerkRatio = FbParameterFactory.Range("JerkRatio", FbCompiledType.Word, 0, 100, 0);
            BufferMode = FbParameterFactory.Enum<BufferMode>("BufferMode");
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_Halt_PTO"; }
        }

        public FbParameterElementBase<int> Deceleration { get; set; }

        public FbParameterElementBase<int> JerkRatio { get; set; }

        public FbParameterElementBase<BufferMode> BufferMode { get; set; }
    }
}
