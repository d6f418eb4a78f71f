namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion block that runs the steps StartStep to EndStep of a motion task table on a PTO axis.
    /// </summary>
    public class McMotionTaskPto : PtoFunctionBlockBase
    {
        public McMotionTaskPto()
        {
            StartStep = FbParameterFactory.Word("StartStep");
            EndStep = FbParameterFactory.Word("EndStep");
            Table = FbParameterFactory.Enum<PtoMotionTaskTable>("Table");
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_MotionTask_PTO"; }
        }

        public FbParameterElementBase<int> StartStep { get; set; }

        public FbParameterElementBase<int> EndStep { get; set; }

        public FbParameterElementBase<PtoMotionTaskTable> Table { get; set; }
    }
}
