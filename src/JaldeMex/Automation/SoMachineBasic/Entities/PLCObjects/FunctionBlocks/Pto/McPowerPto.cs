namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion block that enables or disables the power stage of a PTO axis.
    /// </summary>
    public class McPowerPto : PtoFunctionBlockBase
    {
        public McPowerPto()
        {
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_Power_PTO"; }
        }
    }
}
