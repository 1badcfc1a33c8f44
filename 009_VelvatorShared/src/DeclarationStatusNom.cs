namespace Velvator.Shared
{
    /// <summary>
    /// A document's status is the number of the last message type it reached: "ND026A" gives "026".
    /// </summary>
    public static class DeclarationStatusNom
    {
        public static string GetStatusForType(string messageType)
        {
            return messageType.Substring(2, 3);
        }
    }
}
