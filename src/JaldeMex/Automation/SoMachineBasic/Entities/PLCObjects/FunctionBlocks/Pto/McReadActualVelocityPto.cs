namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion block that reads the actual velocity of a PTO axis.
    /// </summary>
    public class McReadActualVelocityPto : PtoFunctionBlockBase
    {
        public McReadActualVelocityPto()
        {
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_ReadActVel_PTO"; }
        }
    }
}
