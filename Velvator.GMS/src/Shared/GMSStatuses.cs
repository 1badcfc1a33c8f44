namespace Velvator.Shared
{
    /// <summary>
    /// An access-code request's status is the number of the last message it reached ("906" after
    /// ND906A); the received message that set it has that type.
    /// </summary>
    public static class ACRequestStatus
    {
        public static string GetTypeForStatus(string status)
        {
            return "ND" + status + "A";
        }
    }

    /// <summary>
    /// The same rule for guarantee query requests ("037" after ND037A).
    /// </summary>
    public static class GQueryRequestStatus
    {
        public static string GetTypeForStatus(string status)
        {
            return "ND" + status + "A";
        }
    }

    /// <summary>
    /// Application named in the participant of the messages this module sends.
    /// </summary>
    public static class DeclarationApp
    {
        public const string GMS = CommunicationDomain.GMS;

        /// <summary>
        /// The module's version, as the shell shows it for GMSModule.
        /// </summary>
        public static string AppVersion
        {
            get { return typeof(DeclarationApp).Assembly.GetName().Version.ToString(); }
        }
    }
}
