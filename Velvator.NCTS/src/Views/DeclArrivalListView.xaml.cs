using System.ComponentModel.Composition;
using System.Windows.Controls;
using GalaSoft.MvvmLight;

namespace Velvator.Views
{
    /// <summary>
    /// Shown in the NCTS content region; its view model is the shared "DeclArrivalListVM".
    /// </summary>
    [Export("DeclArrivalListView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DeclArrivalListView : UserControl
    {
        public DeclArrivalListView()
        {
            InitializeComponent();
        }

        [Import("DeclArrivalListVM", typeof(ViewModelBase))]
        public ViewModelBase ViewModel
        {
            set { DataContext = value; }
        }
    }
}
