/*
 * Describes the send/receive message block, adding five word parameters to the link, remote device
 * and timeout parameters that ComFunctionBlockBase creates. The base constructor runs first, so
 * all eight parameters exist before the subscription call. AddressId always returns SEND_RECV_MSG.
 */
namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Com
{
    /// <summary>
    /// Communication block that sends a message buffer to a remote device and receives its answer.
    /// </summary>
    public class SendRecvMsgBasic : ComFunctionBlockBase
    {
        public SendRecvMsgBasic()
        {
            QuantityToSend = FbParameterFactory.Word("QuantityToSend");
            BufferToSend = FbParameterFactory.Word("BufferToSend");
            SizeRecvBuffer = FbParameterFactory.Word("SizeRecvBuffer");
            BufferToRecv = FbParameterFactory.Word("BufferToRecv");
            QuantityRecv = FbParameterFactory.Word("QuantityRecv");
            // This is called last, once the five parameters of this class and the three of the
            // base class have been assigned.
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "SEND_RECV_MSG"; }
        }

        public FbParameterElementBase<int> QuantityToSend { get; set; }

        public FbParameterElementBase<int> BufferToSend { get; set; }

        public FbParameterElementBase<int> SizeRecvBuffer { get; set; }

        public FbParameterElementBase<int> BufferToRecv { get; set; }

        public FbParameterElementBase<int> QuantityRecv { get; set; }
    }
}
