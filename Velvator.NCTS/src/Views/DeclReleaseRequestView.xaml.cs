/*
 * A MEF-exported view with NonShared creation. It hooks the view model's EndEdit event whenever
 * the DataContext changes to an IViewEditManagementViewModel and answers it with ControlsEndEdit.
 * On load, keyboard focus goes to txtReleaseRequested.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Velvator.Shared;
using Velvator.Controls;

namespace Velvator.Views
{
  

    [Export("DeclReleaseRequestView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DeclReleaseRequestView : UserControl
    {
        public DeclReleaseRequestView()
        {
            this.InitializeComponent();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a new context that implements the interface is subscribed. A null or other
            // context adds no handler.
            if (e.NewValue is IViewEditManagementViewModel)
            {
                ((IViewEditManagementViewModel)e.NewValue).EndEdit += this.EndEditRequest;
            }
        }
        
        /// <summary>
        /// Runs each time the view model raises EndEdit and applies ControlsEndEdit to this
        /// control.
        /// </summary>
        private void EndEditRequest(object sender, System.EventArgs e)
        {
            this.ControlsEndEdit();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            txtReleaseRequested.Focus();
        }
    }
}
