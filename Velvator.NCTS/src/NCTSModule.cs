/*
 * Defines a Prism module, exported through MEF, that loads on demand and only after the module
 * named ECCGWClientModule. Its only work is to report to the module tracker when it is constructed
 * and when it is initialized.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;
using Velvator.Modularity;

namespace Velvator
{
    [ModuleExport(typeof(NCTSModule), InitializationMode = InitializationMode.OnDemand, DependsOnModuleNames = new string[] { "ECCGWClientModule" })]
    public class NCTSModule : IModule
    {
        private readonly IModuleManager _moduleManager;
        private readonly IModuleTracker _moduleTracker;

        [ImportingConstructor]
        public NCTSModule(IModuleManager moduleManager, IModuleTracker moduleTracker)
        {
            this._moduleManager = moduleManager;
            this._moduleTracker = moduleTracker;
            // Recorded in the constructor, so this entry comes before the initialization entry.
            this._moduleTracker.RecordModuleConstructed("NCTSModule");
        }

        public void Initialize()
        {
            this._moduleTracker.RecordModuleInitialized("NCTSModule");
        }

    }
}
