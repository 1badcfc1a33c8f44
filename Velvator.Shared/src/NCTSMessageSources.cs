namespace Velvator.Shared
{
    /// <summary>
    /// NCTSMessage.MessageSource: "01" a message made here (sent by the exchange), "02" one received.
    /// </summary>
    public static class NCTSMessageSources
    {
        public const string SOURCE_LOCAL = "01";
        public const string SOURCE_REMOTE = "02";
    }
}
