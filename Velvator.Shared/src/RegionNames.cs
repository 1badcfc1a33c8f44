namespace Velvator.Shared
{
    /// <summary>
    /// Names of the regions that the shell and the modules navigate in.
    /// </summary>
    public static class RegionNames
    {
        public const string MainContentRegion = "MainContentRegion";
        public const string EmployeeContentRegion = "EmployeeContentRegion";
        public const string GMSContentRegion = "GMSContentRegion";
        public const string GMSNavigationRegion = "GMSNavigationRegion";
        public const string NCTSContentRegion = "NCTSContentRegion";
        public const string NCTSNavigationRegion = "NCTSNavigationRegion";
    }
}
