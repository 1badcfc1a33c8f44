/*
 * Code-behind for the home view, exported under the contract "HomeView"; MEF supplies the view
 * model exported as "HomeVM", and that model becomes the data context.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velvator.Views
{
    [Export("HomeView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class HomeView : UserControl
    {
        public HomeView()
        {
            InitializeComponent();
        }

        [Import("HomeVM", typeof(GalaSoft.MvvmLight.ViewModelBase))]
        public GalaSoft.MvvmLight.ViewModelBase ViewModel
        {
            // Write-only; composition calls this setter, which assigns the imported model to
            // DataContext.
            set
            {
                this.DataContext = value;
            }
        }
    }
}
