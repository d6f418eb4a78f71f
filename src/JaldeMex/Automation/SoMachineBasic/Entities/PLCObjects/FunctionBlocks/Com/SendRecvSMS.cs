/*
 * Describes the SMS block. It derives directly from FunctionBlockBase, so it creates its own Link
 * and Timeout instead of inheriting them, and it has no RemoteDeviceId. Besides six parameters, it
 * holds three collections of SendRecvSmsString, each starting empty.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Com
{
    /// <summary>
    /// Communication block that sends and receives SMS over a link: its messages, phone numbers and commands.
    /// </summary>
    public class SendRecvSMS : FunctionBlockBase
    {
        public SendRecvSMS()
        {
            Link = FbParameterFactory.Enum<FBComLinkParameterEnums>("Link");
            Timeout = FbParameterFactory.Word("Timeout");
            TableIndex = FbParameterFactory.Word("TableIndex");
            ValueA = FbParameterFactory.Word("ValueA");
            ValueB = FbParameterFactory.Word("ValueB");
            MaskPhone = FbParameterFactory.Word("MaskPhone");
            Messages = new Collection<SendRecvSmsString>();
            PhoneNumbers = new Collection<SendRecvSmsString>();
            Commands = new Collection<SendRecvSmsString>();
            // This is called once every parameter and collection of the block has been assigned.
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            // This is a fixed identifier for the block type and does not depend on any parameter
            // value.
            get { return "SEND_RECV_SMS"; }
        }

        public FbParameterElementBase<FBComLinkParameterEnums> Link { get; set; }

        public FbParameterElementBase<int> Timeout { get; set; }

        public FbParameterElementBase<int> TableIndex { get; set; }

        public FbParameterElementBase<int> ValueA { get; set; }

        public FbParameterElementBase<int> ValueB { get; set; }

        public FbParameterElementBase<int> MaskPhone { get; set; }

        /// <summary>
        /// The three collections share one element type. The Type carried by each string is set per
        /// element and is not checked against the collection holding it.
        /// </summary>
        public Collection<SendRecvSmsString> Messages { get; set; }

        public Collection<SendRecvSmsString> PhoneNumbers { get; set; }

        public Collection<SendRecvSmsString> Commands { get; set; }
    }
}
