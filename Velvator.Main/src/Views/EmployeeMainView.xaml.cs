/*
 * Code-behind for the employee main view, exported through MEF as a UserControl with a new
 * instance for each import. When its data context becomes a view model that manages editing, the
 * view subscribes to that model's EndEdit event. It answers each request by calling
 * ControlsEndEdit on itself.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Velvator.Controls;
using Velvator.Shared;

namespace Velvator.Views
{
    [Export("EmployeeMainView", typeof (UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class EmployeeMainView : UserControl
    {
        #region Constructor

        public EmployeeMainView()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers & Functions

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A data context of any other type, or null, adds no subscription.
            var newValue = e.NewValue as IViewEditManagementViewModel;

            if (newValue != null)
            {
                // A subscription is added on each change to a matching view model.
                newValue.EndEdit += EndEditRequest;    
            }
        }

        private void EndEditRequest(object sender, System.EventArgs e)
        {
            this.ControlsEndEdit();
        }

        #endregion
    }
}
