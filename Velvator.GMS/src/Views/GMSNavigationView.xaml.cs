/*
 * A navigation user control that MEF exports as a shared part under the contract
 * GMSNavigationView; its bindings use the imported GMSNavigationVM view model as their source.
 */
using System.Windows.Controls;
using System.ComponentModel.Composition;
using GalaSoft.MvvmLight;

namespace Velvator.Views
{
    /// <summary>
    /// Interaction logic for GMSNavigationView.xaml
    /// </summary>
    [Export("GMSNavigationView", typeof(GMSNavigationView))]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    public partial class GMSNavigationView : UserControl
    {
        [Import("GMSNavigationVM", typeof(ViewModelBase))]
        public ViewModelBase ViewModel
        {
            // Setter only: MEF assigns it when the part is composed, after the constructor has
            // run.
            set
            {
                DataContext = value;
            }
        }

        public GMSNavigationView()
        {
            InitializeComponent();
        }
    }
}
