namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive
{
    /// <summary>
    /// Base of the blocks that command a drive, chosen by the Axis parameter.
    /// </summary>
    public abstract class DriveFunctionBlockBase : FunctionBlockBase
    {
        protected DriveFunctionBlockBase()
        {
            Axis = FbParameterFactory.Enum<DriveAxis>("Axis");
        }

        public FbParameterElementBase<DriveAxis> Axis { get; set; }
    }
}
