namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion block that aborts the motion waiting for a trigger event on a PTO axis.
    /// </summary>
    public class McAbortTriggerPto : PtoFunctionBlockBase
    {
        public McAbortTriggerPto()
        {
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_AbortTrigger_PTO"; }
        }
    }
}
