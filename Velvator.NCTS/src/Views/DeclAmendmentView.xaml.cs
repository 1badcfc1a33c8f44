/*
 * Code-behind for a view exported through MEF that is created anew for each request. When its
 * DataContext supports IViewEditManagementViewModel it subscribes to EndEdit, so the view model
 * can make the controls commit pending edits, and it focuses the description box once loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using System.Windows.Media.Animation;
using Velvator.Shared;
using Velvator.Controls;
using System.ComponentModel.Composition;

namespace Velvator.Views
{
    /// <summary>
    /// Interaction logic for DeclAmendmentView.xaml 
    /// </summary>
    [Export("DeclAmendmentView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DeclAmendmentView : UserControl
    {
        public DeclAmendmentView()
        {
            InitializeComponent();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Each new DataContext that implements the interface gets its own subscription.
            if (e.NewValue is IViewEditManagementViewModel)
            {
                ((IViewEditManagementViewModel)e.NewValue).EndEdit += new EventHandler(EndEditRequest);
            }
        }

        void EndEditRequest(object sender, EventArgs e)
        {
            this.ControlsEndEdit();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            txtDescription.Focus();
        }
    }
}
