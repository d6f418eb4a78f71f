using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// Message block (%MSGi): the serial line it sends on.
    /// </summary>
    public class MessageBlock : BasePlcObject
    {
        public MessageOutputPortEnum OutputPort { get; set; }
    }
}
