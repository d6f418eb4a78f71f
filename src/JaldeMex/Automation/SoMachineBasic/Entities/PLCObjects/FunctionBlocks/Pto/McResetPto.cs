namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion block that clears the errors of a PTO axis.
    /// </summary>
    public class McResetPto : PtoFunctionBlockBase
    {
        public McResetPto()
        {
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_Reset_PTO"; }
        }
    }
}
