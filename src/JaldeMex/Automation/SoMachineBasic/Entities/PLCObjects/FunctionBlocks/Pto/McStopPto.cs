/*
 * Models a stop on a PTO axis, which needs only a deceleration and a jerk ratio besides the Axis
 * set by the base. It is built like the other PTO blocks: parameters first, then
 * SubscribeElementEvents.
 */
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion block that stops a PTO axis and holds it stopped.
    /// </summary>
    public class McStopPto : PtoFunctionBlockBase
    {
        public McStopPto()
        {
            Deceleration = FbParameterFactory.PositiveDoubleWord("Deceleration");
            // JerkRatio has the same bounds as in the velocity move block: a Word from 0 to 100
            // that starts at 0.
            JerkRatio = FbParameterFactory.Range("JerkRatio", FbCompiledType.Word, 0, 100, 0);
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_Stop_PTO"; }
        }

        public FbParameterElementBase<int> Deceleration { get; set; }

        public FbParameterElementBase<int> JerkRatio { get; set; }
    }
}
