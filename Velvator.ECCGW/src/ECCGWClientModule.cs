/*
 * Prism module, exported through MEF and loaded only on demand, that reports its construction to
 * the module tracker under the name ECCGWClientModule and does no setup in Initialize.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using System.ComponentModel.Composition;
using Velvator.Modularity;
namespace Velvator
{
    [ModuleExport(typeof(ECCGWClientModule), InitializationMode = InitializationMode.OnDemand)]
    public class ECCGWClientModule : IModule
    {
        readonly IModuleManager _moduleManager;
        readonly IModuleTracker _moduleTracker;

        [ImportingConstructor]
        public ECCGWClientModule(IModuleManager moduleManager, IModuleTracker moduleTracker)
        {
            _moduleManager = moduleManager;
            _moduleTracker = moduleTracker;
            // Recorded in the constructor, so it is logged before Prism calls Initialize.
            _moduleTracker.RecordModuleConstructed("ECCGWClientModule");
        }

        public void Initialize()
        {
        }
    }
}
