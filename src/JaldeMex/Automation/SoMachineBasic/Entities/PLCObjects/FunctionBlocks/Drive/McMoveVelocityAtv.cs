/*
 * Models the velocity drive block: a signed word Vel sits next to the base class Axis, and both
 * are relayed through ElementChanged once subscribed.
 */
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive
{
    /// <summary>
    /// Drive block that runs a drive at a velocity.
    /// </summary>
    public class McMoveVelocityAtv : DriveFunctionBlockBase
    {
        public McMoveVelocityAtv()
        {
            // The cast keeps T as short. An int 0 would make T infer as int, and the result would
            // not fit Vel.
            Vel = FbParameterFactory.Range("Vel", FbCompiledType.Word, short.MinValue, short.MaxValue, (short)0);
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_MoveVel_ATV"; }
        }

        public FbParameterElementBase<short> Vel { get; set; }
    }
}
