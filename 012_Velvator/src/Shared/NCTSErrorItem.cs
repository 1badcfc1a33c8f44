namespace Velvator.Shared
{
    /// <summary>
    /// One error of an ND906A message, as GMSErrorsVM reads it.
    /// </summary>
    public class NCTSErrorItem
    {
        public string Code { get; set; }
        public string Pointer { get; set; }
        public string Reason { get; set; }
        public string OriginalValue { get; set; }
    }
}
