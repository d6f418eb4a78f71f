namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion block that reads the status of a PTO axis.
    /// </summary>
    public class McReadStsPto : PtoFunctionBlockBase
    {
        public McReadStsPto()
        {
            AxisState = FbParameterFactory.Enum<AxisState>("AxisState");
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_ReadSts_PTO"; }
        }

        public FbParameterElementBase<AxisState> AxisState { get; set; }
    }
}
