/*
 * Code-behind for a WPF list view that MEF shares as a single instance per container and whose
 * bindings get their data from an imported view model.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using Velvator.Controls;
using Telerik.Windows.Controls;

namespace Velvator.Views
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export("GMSListView", typeof(GMSListView))]
    public partial class GMSListView : UserControl
    {
        public GMSListView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// MEF sets this write-only import after the constructor runs, so XAML bindings resolve
        /// against the "GMSListVM" view model.
        /// </summary>
        [Import("GMSListVM", typeof(ViewModelBase))]
        public ViewModelBase ViewModel
        {
            set { this.DataContext = value; }
        }
    }
}
