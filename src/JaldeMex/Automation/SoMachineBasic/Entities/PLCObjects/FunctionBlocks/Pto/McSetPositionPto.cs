namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion block that sets the position of a PTO axis.
    /// </summary>
    public class McSetPositionPto : PtoFunctionBlockBase
    {
        public McSetPositionPto()
        {
            Position = FbParameterFactory.DoubleWord("Position");
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_SetPos_PTO"; }
        }

        public FbParameterElementBase<int> Position { get; set; }
    }
}
