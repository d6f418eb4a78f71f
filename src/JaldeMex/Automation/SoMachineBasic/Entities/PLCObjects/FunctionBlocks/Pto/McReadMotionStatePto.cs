namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion block that reads the motion state of a PTO axis.
    /// </summary>
    public class McReadMotionStatePto : PtoFunctionBlockBase
    {
        public McReadMotionStatePto()
        {
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_ReadMotionState_PTO"; }
        }
    }
}
