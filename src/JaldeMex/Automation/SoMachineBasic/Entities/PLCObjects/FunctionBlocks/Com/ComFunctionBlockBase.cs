using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Com
{
    /// <summary>
    /// Base of the blocks that exchange data with a remote device over a link, within a timeout.
    /// </summary>
    public abstract class ComFunctionBlockBase : FunctionBlockBase
    {
        protected ComFunctionBlockBase()
        {
            Link = FbParameterFactory.Enum<FBComLinkParameterEnums>("Link");
            RemoteDeviceId = FbParameterFactory.Word("RemoteDeviceId");
            Timeout = FbParameterFactory.Word("Timeout");
        }

        public FbParameterElementBase<FBComLinkParameterEnums> Link { get; set; }

        public FbParameterElementBase<int> RemoteDeviceId { get; set; }

        public FbParameterElementBase<int> Timeout { get; set; }
    }
}
