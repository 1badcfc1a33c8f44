using System.ComponentModel.Composition;
using System.Windows.Controls;
using GalaSoft.MvvmLight;

namespace Velvator.Views
{
    /// <summary>
    /// Shown in the NCTS content region; its view model is the shared "TDeclarationListVM".
    /// </summary>
    [Export("TDeclarationsListView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class TDeclarationsListView : UserControl
    {
        public TDeclarationsListView()
        {
            InitializeComponent();
        }

        [Import("TDeclarationListVM", typeof(ViewModelBase))]
        public ViewModelBase ViewModel
        {
            set { DataContext = value; }
        }
    }
}
