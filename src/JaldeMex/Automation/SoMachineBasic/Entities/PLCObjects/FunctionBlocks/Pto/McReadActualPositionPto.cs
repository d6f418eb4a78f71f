namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion block that reads the actual position of a PTO axis.
    /// </summary>
    public class McReadActualPositionPto : PtoFunctionBlockBase
    {
        public McReadActualPositionPto()
        {
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_ReadActPos_PTO"; }
        }
    }
}
