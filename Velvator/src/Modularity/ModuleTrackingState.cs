namespace Velvator.Modularity
{
    /// <summary>
    /// Where one module stands, as ModuleTracker records it. The modules come from assemblies
    /// that are already at hand (the program's own or Modules/), so a new state starts as
    /// downloaded.
    /// </summary>
    public class ModuleTrackingState : IModuleTrackingState
    {
        public ModuleTrackingState(string moduleName)
        {
            ModuleName = moduleName;
            ModuleInitializationStatus = ModuleInitializationStatus.Downloaded;
        }

        public string ModuleName { get; private set; }

        public ModuleInitializationStatus ModuleInitializationStatus { get; set; }

        public long BytesReceived { get; set; }

        public long TotalBytesToReceive { get; set; }
    }
}
