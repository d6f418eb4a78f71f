using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Com
{
    /// <summary>
    /// One indexed string of a SendRecvSMS block: a message, a phone number or a command.
    /// </summary>
    public class SendRecvSmsString
    {
        public int Index { get; set; }

        public string Content { get; set; }

        public SmsStringType Type { get; set; }
    }
}
