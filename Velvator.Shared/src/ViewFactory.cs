using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Windows;

namespace Velvator.Shared
{
    /// <summary>
    /// Creates the views exported to the MEF container under their contract name, whatever type
    /// they are exported as. Each call gives a new view, so that every window gets its own.
    /// </summary>
    public class ViewFactory
    {
        private readonly CompositionContainer _container;

        public ViewFactory(CompositionContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// Throws ImportCardinalityMismatchException when no view or more than one is exported
        /// under the name.
        /// </summary>
        public FrameworkElement GetView(string viewName)
        {
            var import = new ContractBasedImportDefinition(viewName, null, null,
                ImportCardinality.ExactlyOne, false, false, CreationPolicy.NonShared);
            return (FrameworkElement)_container.GetExports(import).Single().Value;
        }
    }
}
