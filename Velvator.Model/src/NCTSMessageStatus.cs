namespace Velvator.Model
{
    /// <summary>
    /// Values of NCTSMessage.MessageStatus (a byte). The exchange sends the local messages whose
    /// status is 0, so a message waiting to be sent (MSG_SENDING, or MSG_PENDING once a pending
    /// amendment is confirmed) and one still being written share that value. 1 and 2 match the
    /// labels of NCTSMessage.MessageStatusDescr.
    /// </summary>
    public enum NCTSMessageStatus : byte
    {
        MSG_SENDING = 0,
        MSG_PENDING = 0,
        Writing = 0,
        MSG_SENT = 1,
        MSG_CONFIRM_PENDING = 2
    }
}
