namespace Velvator.Shared
{
    /// <summary>
    /// Status of a list item, stored as a byte (e.g. UserRole.RoleStatus).
    /// </summary>
    public enum ListItemStatus : byte
    {
        Active = 1
    }
}
