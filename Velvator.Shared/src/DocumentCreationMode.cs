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
        Deserialize,
        /// <summary>
        /// An unsaved declaration read from an ND015A file.
        /// </summary>
        DraftND015,
        /// <summary>
        /// A new declaration that takes its data from an existing one whose type changes.
        /// </summary>
        DeclarationTypeChange
    }
}
