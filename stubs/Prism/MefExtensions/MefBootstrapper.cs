// Stand-in for the Prism library, written for this project: the start-up sequence of a MEF
// application (catalogs, container, services, shell, modules).
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Windows;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;

namespace Microsoft.Practices.Prism.MefExtensions
{
    public abstract class MefBootstrapper
    {
        private bool _useDefaultConfiguration = true;

        protected AggregateCatalog AggregateCatalog { get; set; }

        protected CompositionContainer Container { get; set; }

        protected DependencyObject Shell { get; set; }

        public void Run()
        {
            Run(true);
        }

        /// <param name="runWithDefaultConfiguration">
        /// When false, ConfigureContainer exports none of the default services and the derived
        /// bootstrapper exports its own.
        /// </param>
        public virtual void Run(bool runWithDefaultConfiguration)
        {
            _useDefaultConfiguration = runWithDefaultConfiguration;
            AggregateCatalog = new AggregateCatalog();
            ConfigureAggregateCatalog();
            Container = CreateContainer();
            ConfigureContainer();
            // The catalog is filled before anything runs that may read it.
            DiscoverModules();
            Shell = CreateShell();
            if (Shell != null)
            {
                InitializeShell();
            }
            InitializeModules();
        }

        /// <summary>
        /// Adds the catalogs whose parts make up the application; the base adds none.
        /// </summary>
        protected virtual void ConfigureAggregateCatalog()
        {
        }

        protected virtual CompositionContainer CreateContainer()
        {
            // Thread-safe, since parts are also resolved from background work.
            return new CompositionContainer(AggregateCatalog, true);
        }

        /// <summary>
        /// Exports the container, the default services as single instances, and makes the
        /// container the ServiceLocator's provider.
        /// </summary>
        protected virtual void ConfigureContainer()
        {
            Container.ComposeExportedValue(Container);
            if (_useDefaultConfiguration)
            {
                var moduleCatalog = new ModuleCatalog();
                Container.ComposeExportedValue<IModuleCatalog>(moduleCatalog);
                Container.ComposeExportedValue<IModuleManager>(new ModuleManager(moduleCatalog, CreateModule));
                Container.ComposeExportedValue<IEventAggregator>(new EventAggregator());
                Container.ComposeExportedValue<IRegionManager>(new RegionManager());
            }
            var locator = new MefServiceLocatorAdapter(Container);
            ServiceLocator.SetLocatorProvider(() => locator);
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell()
        {
        }

        /// <summary>
        /// Initializes the modules that are WhenAvailable; OnDemand ones wait for LoadModule.
        /// </summary>
        protected virtual void InitializeModules()
        {
            Container.GetExportedValue<IModuleManager>().Run();
        }

        /// <summary>
        /// Fills the module catalog from the [ModuleExport] exports of the container.
        /// </summary>
        private void DiscoverModules()
        {
            var moduleCatalog = Container.GetExportedValue<IModuleCatalog>();
            foreach (var export in ModuleExports())
            {
                var moduleType = (Type)export.Metadata["ModuleType"];
                var moduleInfo = new ModuleInfo(moduleType.Name, moduleType.AssemblyQualifiedName)
                {
                    InitializationMode = (InitializationMode)export.Metadata["InitializationMode"]
                };
                var dependsOn = export.Metadata["DependsOnModuleNames"] as string[];
                if (dependsOn != null)
                {
                    foreach (var moduleName in dependsOn)
                    {
                        moduleInfo.DependsOn.Add(moduleName);
                    }
                }
                moduleCatalog.AddModule(moduleInfo);
            }
        }

        private IModule CreateModule(ModuleInfo moduleInfo)
        {
            return ModuleExports()
                .First(e => ((Type)e.Metadata["ModuleType"]).AssemblyQualifiedName == moduleInfo.ModuleType)
                .Value;
        }

        private IEnumerable<Lazy<IModule, IDictionary<string, object>>> ModuleExports()
        {
            return Container.GetExports<IModule, IDictionary<string, object>>()
                .Where(e => e.Metadata.ContainsKey("ModuleType"));
        }
    }

    /// <summary>
    /// Answers the ServiceLocator from a MEF container. The key is the contract name; without a
    /// key the contract is the type's. Asking for object matches an export of any type.
    /// </summary>
    public class MefServiceLocatorAdapter : ServiceLocatorImplBase
    {
        private readonly CompositionContainer _container;

        public MefServiceLocatorAdapter(CompositionContainer container)
        {
            _container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            var exports = Exports(serviceType, key ?? AttributedModelServices.GetContractName(serviceType)).ToList();
            if (exports.Count != 1)
            {
                throw new ActivationException("Za '" + (key ?? serviceType.FullName) + "' ima " + exports.Count + " izvoza umesto jednog.");
            }
            return exports[0].Value;
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return Exports(serviceType, AttributedModelServices.GetContractName(serviceType)).Select(e => e.Value).ToList();
        }

        private IEnumerable<Export> Exports(Type serviceType, string contractName)
        {
            string typeIdentity = serviceType == typeof(object) ? null : AttributedModelServices.GetTypeIdentity(serviceType);
            var import = new ContractBasedImportDefinition(contractName, typeIdentity, null,
                ImportCardinality.ZeroOrMore, false, false, CreationPolicy.Any);
            return _container.GetExports(import);
        }
    }
}
