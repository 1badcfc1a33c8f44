/*
 * List view exported through MEF as one shared instance. Its view model is imported by the
 * contract name ACRequestsListVM and becomes the control's DataContext.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Velvator.Controls;
using Telerik.Windows.Controls;
using Velvator.Shared;
using GalaSoft.MvvmLight;

namespace Velvator.Views
{
    [Export("ACRequestsListView", typeof(ACRequestsListView))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class ACRequestsListView : UserControl
    {
		public ACRequestsListView()
        {
            this.InitializeComponent();
        }

		/// <summary>
		/// Write-only import: composition assigns the view model here, which replaces the
		/// DataContext so that all bindings follow it.
		/// </summary>
		[Import("ACRequestsListVM", typeof(ViewModelBase))]
		public ViewModelBase ViewModel { set { this.DataContext = value; } }
	}
}
