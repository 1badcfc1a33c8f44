namespace Velvator.Shared
{
    public enum DocumentCreationMode
    {
        /// <summary>
        /// Starts at 1, so the default value 0 matches no named mode.
        /// </summary>
        New = 1,
        Copy,
        Load,
        Deserialize
    }
}
