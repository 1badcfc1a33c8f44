/*
 * String codes that name the stages of a data exchange run, from Start to End. They cover sending
 * data and declarations, outgoing and incoming message lists, building and sending send, deliver,
 * confirm and ECC messages, ACK or NAK responses, and Error.
 */
namespace Velvator.Shared
{
    public static class DataExchangeEventCodes
    {
        /// <summary>
        /// Only Start and End are upper-case; every other value repeats its member name exactly, so
        /// matching must use these exact strings.
        /// </summary>
        public const string Start = "START";
        public const string SendingDataStart = "SendingDataStart";
        public const string SendingData = "SendingData";
        public const string ReceiveDataStart = "ReceiveDataStart";
        public const string SendingDeclarations = "SendingDeclarations";
        public const string OutgoingMessageList = "OutgoingMessageList";
        public const string IncomingMessageList = "IncomingMessageList";
        public const string IncomingMessageListProcessing = "IncomingMessageListProcessing";
        public const string SendingMessage = "SendingMessage";
        public const string CreatingSendMessage = "CreatingSendMessage";
        public const string CreatingDeliverMessage = "CreatingDeliverMessage";
        public const string SendingDeliverMessage = "SendingDeliverMessage";
        public const string ProcessingResponse = "ProcessingResponse";
        /// <summary>
        /// ACKResponse and NAKResponse mark the two outcomes of ProcessingResponse.
        /// </summary>
        public const string ACKResponse = "ACKResponse";
        public const string NAKResponse = "NAKResponse";
        public const string ProcessingECC = "ProcessingECC";
        public const string ECCReceived = "ECCReceived";
        public const string CreatingConfirmMessage = "CreatingConfirmMessage";
        public const string SendConfirmMessage = "SendConfirmMessage";
        public const string CreatedCONFIRMMessage = "CreatedCONFIRMMessage";
        public const string CreatedECCMessage = "CreatedECCMessage";
        public const string CreatedDeliverMessage = "CreatedDeliverMessage";
        /// <summary>
        /// These are const, so their values are compiled into callers, and any change needs
        /// dependent assemblies rebuilt.
        /// </summary>
        public const string Error = "Error";
        public const string End = "END";

    }
}
