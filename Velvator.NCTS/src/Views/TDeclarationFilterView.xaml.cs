/*
 * Gives MEF a new filter-view control for each import. It links its edit controls to the view
 * model: once the DataContext is an IViewEditManagementViewModel, every EndEdit that view model
 * raises calls ControlsEndEdit on this control.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Velvator.Controls;
using Velvator.Shared;

namespace Velvator.Views
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("TDeclarationFilterView", typeof(UserControl))]
    public partial class TDeclarationFilterView : UserControl
    {
        public TDeclarationFilterView()
        {
            InitializeComponent();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null or other DataContext value leaves the control without an EndEdit
            // subscription.
            if (e.NewValue is IViewEditManagementViewModel)
            {
                ((IViewEditManagementViewModel)e.NewValue).EndEdit += new System.EventHandler(EndEditRequest);
            }
        }
        private void EndEditRequest(object sender, EventArgs e)
        {
            this.ControlsEndEdit();
        }

        /// <summary>
        /// The body is empty, so loading the control does nothing beyond the XAML layout.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
