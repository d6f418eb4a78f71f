/*
 * Models the absolute move motion block: a signed target Position, unsigned velocity, acceleration
 * and deceleration, a jerk ratio from 0 to 100 and a buffer mode, all read/write.
 */
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion block that moves a PTO axis to an absolute position.
    /// </summary>
    public class McMoveAbsolutePto : PtoFunctionBlockBase
    {
        public McMoveAbsolutePto()
        {
            // Position is unbounded, so a negative value is allowed, while the three
            // PositiveDoubleWord values below range from 0 to int.MaxValue.
            Position = FbParameterFactory.DoubleWord("Position");
            Velocity = FbParameterFactory.PositiveDoubleWord("Velocity");
            Acceleration = FbParameterFactory.PositiveDoubleWord("Acceleration");
            Deceleration = FbParameterFactory.PositiveDoubleWord("Deceleration");
            JerkRatio = FbParameterFactory.Range("JerkRatio", FbCompiledType.Word, 0, 100, 0);
            // Starts at Aborting, member 0 of BufferMode.
            BufferMode = FbParameterFactory.Enum<BufferMode>("BufferMode");
            // Runs after every assignment so that each element set above relays Changed through
            // ElementChanged.
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_MoveAbs_PTO"; }
        }

        public FbParameterElementBase<int> Position { get; set; }

        public FbParameterElementBase<int> Velocity { get; set; }

        public FbParameterElementBase<int> Acceleration { get; set; }

        public FbParameterElementBase<int> Deceleration { get; set; }

        public FbParameterElementBase<int> JerkRatio { get; set; }

        public FbParameterElementBase<BufferMode> BufferMode { get; set; }
    }
}
