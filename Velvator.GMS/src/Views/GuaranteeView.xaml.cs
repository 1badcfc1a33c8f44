/*
 * A WPF user control exported through MEF under the contract name "GuaranteeView", with a new
 * instance per import. When its data context becomes an IViewEditManagementViewModel, it
 * subscribes to that model's EndEdit event and relays it to ControlsEndEdit. On load it focuses
 * txtGRN.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Velvator.Controls;
using Velvator.Shared;

namespace Velvator.Views
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("GuaranteeView", typeof(UserControl))]
    public partial class GuaranteeView : UserControl
    {
        public GuaranteeView()
        {
            InitializeComponent();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only view models of this interface get the EndEdit hookup; any other data context,
            // or null, is ignored.
            if (e.NewValue is IViewEditManagementViewModel)
            {
                ((IViewEditManagementViewModel)e.NewValue).EndEdit += EndEditRequest;
            }
        }

        private void EndEditRequest(object sender, System.EventArgs e)
        {
            this.ControlsEndEdit();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            txtGRN.Focus();
        }
    }
}
