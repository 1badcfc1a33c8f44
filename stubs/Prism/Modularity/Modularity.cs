// Stand-in for the Prism library, written for this project: modules, their catalog and the
// manager that creates and initializes them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    public enum InitializationMode
    {
        /// <summary>Initialized when the application starts.</summary>
        WhenAvailable,

        /// <summary>Initialized when IModuleManager.LoadModule asks for it.</summary>
        OnDemand
    }

    public class ModuleInfo
    {
        public ModuleInfo(string moduleName, string moduleType)
        {
            ModuleName = moduleName;
            ModuleType = moduleType;
            DependsOn = new List<string>();
        }

        public string ModuleName { get; private set; }

        /// <summary>
        /// The assembly-qualified name of the module class.
        /// </summary>
        public string ModuleType { get; private set; }

        public InitializationMode InitializationMode { get; set; }

        /// <summary>
        /// Names of the modules that are initialized before this one.
        /// </summary>
        public IList<string> DependsOn { get; private set; }
    }

    public interface IModuleCatalog
    {
        IEnumerable<ModuleInfo> Modules { get; }

        void AddModule(ModuleInfo moduleInfo);
    }

    public class ModuleCatalog : IModuleCatalog
    {
        private readonly List<ModuleInfo> _modules = new List<ModuleInfo>();

        public IEnumerable<ModuleInfo> Modules
        {
            get { return _modules; }
        }

        public void AddModule(ModuleInfo moduleInfo)
        {
            _modules.Add(moduleInfo);
        }
    }

    public interface IModuleManager
    {
        /// <summary>
        /// Initializes the modules whose mode is WhenAvailable.
        /// </summary>
        void Run();

        /// <summary>
        /// Initializes the named module, after the modules it depends on; once only.
        /// </summary>
        void LoadModule(string moduleName);
    }

    public class ModuleManager : IModuleManager
    {
        private readonly IModuleCatalog _moduleCatalog;
        private readonly Func<ModuleInfo, IModule> _createModule;
        private readonly HashSet<string> _loaded = new HashSet<string>();

        /// <param name="createModule">Creates the module instance that a catalog entry describes.</param>
        public ModuleManager(IModuleCatalog moduleCatalog, Func<ModuleInfo, IModule> createModule)
        {
            _moduleCatalog = moduleCatalog;
            _createModule = createModule;
        }

        public void Run()
        {
            foreach (var moduleInfo in _moduleCatalog.Modules.Where(m => m.InitializationMode == InitializationMode.WhenAvailable).ToList())
            {
                Load(moduleInfo);
            }
        }

        public void LoadModule(string moduleName)
        {
            Load(Find(moduleName));
        }

        private ModuleInfo Find(string moduleName)
        {
            var moduleInfo = _moduleCatalog.Modules.FirstOrDefault(m => m.ModuleName == moduleName);
            if (moduleInfo == null)
            {
                throw new InvalidOperationException("Modul '" + moduleName + "' nije u katalogu.");
            }
            return moduleInfo;
        }

        private void Load(ModuleInfo moduleInfo)
        {
            lock (_loaded)
            {
                // Marked first, so that modules that depend on each other do not loop.
                if (!_loaded.Add(moduleInfo.ModuleName))
                {
                    return;
                }
                try
                {
                    foreach (var dependency in moduleInfo.DependsOn)
                    {
                        Load(Find(dependency));
                    }
                    _createModule(moduleInfo).Initialize();
                }
                catch
                {
                    // Not loaded after all: a later request tries again.
                    _loaded.Remove(moduleInfo.ModuleName);
                    throw;
                }
            }
        }
    }
}
