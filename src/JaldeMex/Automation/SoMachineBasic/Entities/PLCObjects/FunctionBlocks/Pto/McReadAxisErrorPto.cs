namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion block that reads the error of a PTO axis.
    /// </summary>
    public class McReadAxisErrorPto : PtoFunctionBlockBase
    {
        public McReadAxisErrorPto()
        {
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_ReadAxisError_PTO"; }
        }
    }
}
