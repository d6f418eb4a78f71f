/*
 * Models the relative move motion block, which holds the same parameters as the absolute move but
 * with Distance in place of Position.
 */
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion block that moves a PTO axis by a distance.
    /// </summary>
    public class McMoveRelativePto : PtoFunctionBlockBase
    {
        public McMoveRelativePto()
        {
            // Distance is a signed, unbounded double word, so both -500 and 500 fit. Its typed
            // MinValue and MaxValue read 0 because none are stored.
            Distance = FbParameterFactory.DoubleWord("Distance");
            Velocity = FbParameterFactory.PositiveDoubleWord("Velocity");
            Acceleration = FbParameterFactory.PositiveDoubleWord("Acceleration");
            Deceleration = FbParameterFactory.PositiveDoubleWord("Deceleration");
            JerkRatio = FbParameterFactory.Range("JerkRatio", FbCompiledType.Word, 0, 100, 0);
            // Enum gives default(BufferMode), which is Aborting, so reordering BufferMode would
            // change this default.
            BufferMode = FbParameterFactory.Enum<BufferMode>("BufferMode");
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_MoveRel_PTO"; }
        }

        public FbParameterElementBase<int> Distance { get; set; }

        public FbParameterElementBase<int> Velocity { get; set; }

        public FbParameterElementBase<int> Acceleration { get; set; }

        public FbParameterElementBase<int> Deceleration { get; set; }

        public FbParameterElementBase<int> JerkRatio { get; set; }

        public FbParameterElementBase<BufferMode> BufferMode { get; set; }
    }
}
