namespace Velvator.Shared
{
    /// <summary>
    /// Types of the NCTS messages (NCTSMessage.MessageType) that the declarations read and queue.
    /// </summary>
    public static class NCTSMessageTypes
    {
        public const string ND012A = "ND012A";
        public const string ND013A = "ND013A";
        public const string ND014A = "ND014A";
        public const string ND015A = "ND015A";
        public const string ND028A = "ND028A";
        public const string ND045A = "ND045A";
    }
}
