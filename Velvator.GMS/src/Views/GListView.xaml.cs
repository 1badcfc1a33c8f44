/*
 * A WPF user control that MEF exports as one shared instance under the contract GListView,
 * receiving its view model through an import.
 */
using System.Windows.Controls;
using System.ComponentModel.Composition;
using GalaSoft.MvvmLight;


namespace Velvator.Views
{
	/// <summary>
	/// Interaction logic for GListView.xaml
	/// </summary>
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    [Export("GListView", typeof(GListView))]
	public partial class GListView : UserControl
	{
        [Import("GListVM", typeof(ViewModelBase))]
        public ViewModelBase ViewModel
        {
            set
            {
                // Setting DataContext makes the control's bindings resolve against the imported
                // view model.
                DataContext = value;
            }
        }

		public GListView()
		{
			this.InitializeComponent();
		}
	}
}
