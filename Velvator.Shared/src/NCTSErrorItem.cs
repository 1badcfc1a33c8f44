namespace Velvator.Shared
{
    /// <summary>
    /// One error of a received ND906A message, as the error lists show it.
    /// </summary>
    public class NCTSErrorItem
    {
        public string Code { get; set; }
        public string Pointer { get; set; }
        public string Reason { get; set; }
        public string OriginalValue { get; set; }
    }
}
