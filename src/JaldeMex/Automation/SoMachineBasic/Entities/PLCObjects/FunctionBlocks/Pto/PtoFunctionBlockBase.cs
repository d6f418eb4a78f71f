namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Base of the motion blocks that drive a PTO axis, chosen by the Axis parameter.
    /// </summary>
    public abstract class PtoFunctionBlockBase : FunctionBlockBase
    {
        protected PtoFunctionBlockBase()
        {
            Axis = FbParameterFactory.Enum<PtoAxis>("Axis");
        }

        public FbParameterElementBase<PtoAxis> Axis { get; set; }
    }
}
