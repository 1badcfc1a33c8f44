using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velvator.Views
{
    /// <summary>
    /// Dialog view; its view model comes from the caller through IUIViewService.ShowDialogView.
    /// It also serves the external partner list (PartnerExternalSelectionVM, a PartnerSelectionVM).
    /// </summary>
    [Export("PartnersListView", typeof(UserControl))]
    [Export("PartnersExternalListView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class PartnersListView : UserControl
    {
        public PartnersListView()
        {
            InitializeComponent();
        }
    }
}
