namespace Velvator.Modularity
{
    /// <summary>
    /// Records the loading of the modules, one tracking state per module name.
    /// </summary>
    public interface IModuleTracker
    {
        void AddTrackingState(IModuleTrackingState trackingState);

        void RecordModuleDownloading(string moduleName, long bytesReceived, long totalBytesToReceive);

        void RecordModuleConstructed(string moduleName);

        void RecordModuleInitialized(string moduleName);

        void RecordModuleLoaded(string moduleName);

        /// <summary>
        /// Null for a module that has no tracking state.
        /// </summary>
        IModuleTrackingState GetModuleTrackingState(string moduleName);
    }

    /// <summary>
    /// Where one module stands in its loading.
    /// </summary>
    public interface IModuleTrackingState
    {
        string ModuleName { get; }

        ModuleInitializationStatus ModuleInitializationStatus { get; set; }

        long BytesReceived { get; set; }

        long TotalBytesToReceive { get; set; }
    }

    public enum ModuleInitializationStatus
    {
        Downloading,
        Downloaded,
        WaitingForInitialization,
        Ready,
        InitializeCompleted
    }
}
