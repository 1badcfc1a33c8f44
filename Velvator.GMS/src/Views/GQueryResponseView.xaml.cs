/*
 * Result view exported to MEF as a UserControl, with a new instance for each import. When its data
 * context becomes a view model implementing IViewEditManagementViewModel, it subscribes to that
 * model's EndEdit event. It answers by ending pending edits in its controls through
 * ControlsEndEdit, so the model can ask the view to commit uncommitted input.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Velvator.Shared;
using Velvator.Controls;
using Telerik.Windows.Controls;

namespace Velvator.Views
{
    [Export("GQueryResponseView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class GQueryResponseView : UserControl
    {
        public GQueryResponseView()
        {
            InitializeComponent();
        }

        private void UserControl_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // The as-cast yields null for any other kind of data context, which is then ignored.
            var managementViewModel = e.NewValue as IViewEditManagementViewModel;
            if (managementViewModel != null)
            {
                managementViewModel.EndEdit += new System.EventHandler(EndEditRequest);
            }
        }

        private void EndEditRequest(object sender, System.EventArgs e)
        {
            this.ControlsEndEdit();
        }

        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {

        }
    }
}
