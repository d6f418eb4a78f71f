namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion block that reads one parameter of a PTO axis.
    /// </summary>
    public class McReadParameterPto : PtoFunctionBlockBase
    {
        public McReadParameterPto()
        {
            ParameterNumber = FbParameterFactory.Enum<PtoParameter>("ParameterNumber");
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_ReadPar_PTO"; }
        }

        public FbParameterElementBase<PtoParameter> ParameterNumber { get; set; }
    }
}
