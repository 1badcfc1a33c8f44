/*
 * MEF exports this view under the contract name "ACRequestView" and makes a new instance for each
 * import. It hooks the EndEdit event of any data context that implements
 * IViewEditManagementViewModel. When that event fires, its controls are told to end editing. It
 * also puts focus on the description box once it loads.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Velvator.Controls;
using Velvator.Shared;

namespace Velvator.Views
{
    /// <summary>
    /// ACRequestView.xaml
    /// </summary>
    [Export("ACRequestView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ACRequestView : UserControl
    {
        #region Initialize

        public ACRequestView()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A data context that lacks the interface, or is null, gets no subscription.
            if (e.NewValue is IViewEditManagementViewModel)
            {
                ((IViewEditManagementViewModel)(e.NewValue)).EndEdit += EndEditRequest;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            txtDescription.Focus();
        }

        private void EndEditRequest(object sender, System.EventArgs e)
        {
            UserControlExtensions.ControlsEndEdit(this);
        }
        #endregion
    }
}
