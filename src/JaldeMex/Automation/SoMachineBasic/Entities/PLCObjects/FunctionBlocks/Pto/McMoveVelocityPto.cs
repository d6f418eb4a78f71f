/*
 * Models a velocity move on a PTO axis. The constructor builds one typed parameter element per
 * block input through FbParameterFactory, and the Axis selector comes from the base constructor,
 * which runs first. SubscribeElementEvents is called only after every element, Axis included, has
 * been assigned.
 */
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion block that runs a PTO axis at a velocity in a direction.
    /// </summary>
    public class McMoveVelocityPto : PtoFunctionBlockBase
    {
        public McMoveVelocityPto()
        {
            Velocity = FbParameterFactory.PositiveDoubleWord("Velocity");
            Acceleration = FbParameterFactory.PositiveDoubleWord("Acceleration");
            Deceleration = FbParameterFactory.PositiveDoubleWord("Deceleration");
            // JerkRatio is a Word range from 0 to 100 that starts at 0, while the three motion
            // values are positive double words.
            JerkRatio = FbParameterFactory.Range("JerkRatio", FbCompiledType.Word, 0, 100, 0);
            // Direction and BufferMode are enum elements whose choices come from the enums of
            // those names.
            Direction = FbParameterFactory.Enum<Direction>("Direction");
            BufferMode = FbParameterFactory.Enum<BufferMode>("BufferMode");
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_MoveVel_PTO"; }
        }

        public FbParameterElementBase<int> Velocity { get; set; }

        public FbParameterElementBase<int> Acceleration { get; set; }

        public FbParameterElementBase<int> Deceleration { get; set; }

        public FbParameterElementBase<int> JerkRatio { get; set; }

        public FbParameterElementBase<Direction> Direction { get; set; }

        public FbParameterElementBase<BufferMode> BufferMode { get; set; }
    }
}
