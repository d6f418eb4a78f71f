/*
 * Models the homing motion block with nine parameters, each starting at its default: Mode at
 * PositionSetting, Direction at Positive, and the numbers at zero. SubscribeElementEvents runs
 * last so that every one of them relays Changed.
 */
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion block that runs the homing sequence of a PTO axis.
    /// </summary>
    public class McHomePto : PtoFunctionBlockBase
    {
        public McHomePto()
        {
            Mode = FbParameterFactory.Enum<HomeMode>("Mode");
            // Position and Offset are unbounded simple parameters. Their MinValue and MaxValue
            // stay null, and their typed views read 0, not the int limits.
            Position = FbParameterFactory.DoubleWord("Position");
            Direction = FbParameterFactory.Enum<Direction>("Direction");
            // HighVelocity and LowVelocity each range from 0 to int.MaxValue. Nothing here keeps
            // LowVelocity below HighVelocity.
            HighVelocity = FbParameterFactory.PositiveDoubleWord("HighVelocity");
            LowVelocity = FbParameterFactory.PositiveDoubleWord("LowVelocity");
            Acceleration = FbParameterFactory.PositiveDoubleWord("Acceleration");
            Deceleration = FbParameterFactory.PositiveDoubleWord("Deceleration");
            JerkRatio = FbParameterFactory.Range("JerkRatio", FbCompiledType.Word, 0, 100, 0);
            Offset = FbParameterFactory.DoubleWord("Offset");
            // Only the property values present at this point are hooked, so subscribing before all
            // assignments would leave later elements without a relay.
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_Home_PTO"; }
        }

        public FbParameterElementBase<HomeMode> Mode { get; set; }

        public FbParameterElementBase<int> Position { get; set; }

        public FbParameterElementBase<Direction> Direction { get; set; }

        public FbParameterElementBase<int> HighVelocity { get; set; }

        public FbParameterElementBase<int> LowVelocity { get; set; }

        public FbParameterElementBase<int> Acceleration { get; set; }

        public FbParameterElementBase<int> Deceleration { get; set; }

        public FbParameterElementBase<int> JerkRatio { get; set; }

        public FbParameterElementBase<int> Offset { get; set; }
    }
}
