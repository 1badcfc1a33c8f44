// Stand-in for the Prism library, written for this project: the MEF export that marks a module.
using System;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Modularity;

namespace Microsoft.Practices.Prism.MefExtensions.Modularity
{
    /// <summary>
    /// Exports the class as an IModule. Its properties travel as export metadata, from which
    /// MefBootstrapper fills the module catalog; the module's name is the class name.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ModuleExportAttribute : ExportAttribute
    {
        public ModuleExportAttribute(Type moduleType)
            : base(typeof(IModule))
        {
            ModuleType = moduleType;
        }

        public Type ModuleType { get; private set; }

        public InitializationMode InitializationMode { get; set; }

        public string[] DependsOnModuleNames { get; set; }
    }
}
