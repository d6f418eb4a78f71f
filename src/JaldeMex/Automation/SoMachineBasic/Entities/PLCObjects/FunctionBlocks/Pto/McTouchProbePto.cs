namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion block that records the position of a PTO axis on a probe event within a position window.
    /// </summary>
    public class McTouchProbePto : PtoFunctionBlockBase
    {
        public McTouchProbePto()
        {
            FirstPosition = FbParameterFactory.DoubleWord("FirstPosition");
            LastPosition = FbParameterFactory.DoubleWord("LastPosition");
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_TouchProbe_PTO"; }
        }

        public FbParameterElementBase<int> FirstPosition { get; set; }

        public FbParameterElementBase<int> LastPosition { get; set; }
    }
}
