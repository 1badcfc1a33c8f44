/*
 * Keeps one tracking state per module name and moves its initialization status forward as the
 * module is downloaded, constructed and initialized. The constructor seeds a state for each
 * catalog module. Each Record method finds the state by name through GetModuleTrackingState and
 * does nothing when the name has none. All methods share the private list of states, and
 * AddTrackingState keeps the names in it unique.
 */
using CommonServiceLocator;
using Microsoft.Practices.Prism.Modularity;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Velvator.Modularity
{
    [Export(typeof(IModuleTracker))]
    public class ModuleTracker : IModuleTracker
    {
        private readonly List<IModuleTrackingState> _trackingStates;

        /// <summary>
        /// Every module of the catalog gets its tracking state here, so what the modules report
        /// from their constructors is recorded. The bootstrapper fills the catalog before it
        /// composes anything that imports the tracker.
        /// </summary>
        [ImportingConstructor]
        public ModuleTracker(IModuleCatalog moduleCatalog)
        {
            _trackingStates = new List<IModuleTrackingState>();
            foreach (var moduleInfo in moduleCatalog.Modules)
            {
                AddTrackingState(new ModuleTrackingState(moduleInfo.ModuleName));
            }
        }

        public void AddTrackingState(IModuleTrackingState trackingState)
        {
            // The first state added for a name wins and later ones with the same name are dropped;
            // this keeps the SingleOrDefault lookup below from meeting two matches.
            if (!_trackingStates.Any(s => s.ModuleName == trackingState.ModuleName))
            {
                _trackingStates.Add(trackingState);
            }
        }
        public void RecordModuleDownloading(string moduleName, long bytesReceived, long totalBytesToReceive)
        {
            IModuleTrackingState trackingState = this.GetModuleTrackingState(moduleName);
            if (trackingState != null)
            {
                trackingState.BytesReceived = bytesReceived;
                trackingState.TotalBytesToReceive = totalBytesToReceive;

                // With 500 of 1000 bytes the status is Downloading, with 1000 of 1000 it is
                // Downloaded; a total of 0 with 0 received also yields Downloaded.
                if (bytesReceived < totalBytesToReceive)
                {
                    trackingState.ModuleInitializationStatus = ModuleInitializationStatus.Downloading;
                }
                else
                {
                    trackingState.ModuleInitializationStatus = ModuleInitializationStatus.Downloaded;
                }
            }
        }
        public void RecordModuleConstructed(string moduleName)
        {
            IModuleTrackingState trackingState = this.GetModuleTrackingState(moduleName);
            if (trackingState != null)
            {
                // The status is set whatever it was before, so a module that never reported
                // downloading still moves here.
                trackingState.ModuleInitializationStatus = ModuleInitializationStatus.WaitingForInitialization;
            }
        }

        public void RecordModuleInitialized(string moduleName)
        {
            IModuleTrackingState trackingState = this.GetModuleTrackingState(moduleName);
            if (trackingState != null)
            {
                trackingState.ModuleInitializationStatus = ModuleInitializationStatus.Ready;
            }
        }
        public void RecordModuleLoaded(string moduleName)
        {

        }
        public IModuleTrackingState GetModuleTrackingState(string moduleName)
        {
            // Returns null for a name with no state, which each Record method takes as the module
            // not being tracked.
            return _trackingStates.SingleOrDefault(s => s.ModuleName == moduleName);
        }
    }
}
