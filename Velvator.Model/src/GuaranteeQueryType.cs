namespace Velvator.Model
{
    /// <summary>
    /// Kind of a guarantee query (1 to 4), filled in by ReferenceDataLoader.
    /// </summary>
    public class GuaranteeQueryType
    {
        public int Code { get; set; }
        public string Descr { get; set; }
    }

    /// <summary>
    /// Role of the one who asks a guarantee query, filled in by ReferenceDataLoader.
    /// </summary>
    public class GuaranteeRequestorRole
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
