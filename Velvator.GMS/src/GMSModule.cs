using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;
using Velvator.Modularity;

namespace Velvator
{
    /// <summary>
    /// The guarantees module: loaded on request, after ECCGWClientModule, whose data exchange it
    /// uses. The shell shows its GMS item when this module is in the catalog.
    /// </summary>
    [ModuleExport(typeof(GMSModule), InitializationMode = InitializationMode.OnDemand, DependsOnModuleNames = new string[] { "ECCGWClientModule" })]
    public class GMSModule : IModule
    {
        private readonly IModuleManager _moduleManager;
        private readonly IModuleTracker _moduleTracker;

        [ImportingConstructor]
        public GMSModule(IModuleManager moduleManager, IModuleTracker moduleTracker)
        {
            _moduleManager = moduleManager;
            _moduleTracker = moduleTracker;
            _moduleTracker.RecordModuleConstructed("GMSModule");
        }

        public void Initialize()
        {
        }
    }
}
