using System.ComponentModel.Composition;

using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;

using Velvator.Modularity;

namespace Velvator
{
    /// <summary>
    /// Class that implements IModule - each module that want to integrate to application 
    /// or is part of application must have one IModule implementation.
    /// </summary>
    [ModuleExport(typeof(MainModule))]
    public class MainModule : IModule 
    {

        #region IModule Members

        /// <summary>
        /// MEF builds the module through this constructor and supplies both services from the
        /// container.
        /// </summary>
        [ImportingConstructor]
        public MainModule(IModuleManager moduleManager, IModuleTracker moduleTracker)
        {
            _moduleManager = moduleManager;
            _moduleTracker = moduleTracker;

            // Registers this module with the tracker under the name "MainModule", which is
            // separate from the export type.
            _moduleTracker.RecordModuleConstructed("MainModule");
        }

        /// <summary>
        /// Defines what views will be inserted into the region and when.
        /// Usually it means registering ViewModel types to RegionManager's content provider.
        /// </summary>
        public void Initialize()
        {
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Used for module management (initialize, load modules).
        /// </summary>
        private readonly IModuleManager _moduleManager;

        /// <summary>
        /// Used only to report the module's lifecycle.
        /// </summary>
        private readonly IModuleTracker _moduleTracker;
       
        #endregion
    }
}
