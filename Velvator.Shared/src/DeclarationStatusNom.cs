namespace Velvator.Shared
{
    /// <summary>
    /// A declaration's status is the number of the NCTS message that set it: "ND013A" gives "013"
    /// and back (as NCTSClient sets the statuses of the messages it receives).
    /// </summary>
    public static class DeclarationStatusNom
    {
        public static string GetStatusForType(string messageType)
        {
            return messageType.Substring(2, 3);
        }

        public static string GetTypeForStatus(string status)
        {
            return "ND" + status + "A";
        }
    }
}
