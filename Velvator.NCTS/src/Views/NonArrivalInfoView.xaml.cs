/*
 * Gives MEF a new info-view control for each import. When its DataContext becomes an
 * IViewEditManagementViewModel, it subscribes to that view model's EndEdit event, so each such
 * request runs ControlsEndEdit on this control.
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
    [Export("NonArrivalInfoView", typeof(UserControl))]
    public partial class NonArrivalInfoView : UserControl
    {
        public NonArrivalInfoView()
        {
            InitializeComponent();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null or unrelated new DataContext fails this type test and subscribes nothing.
            if (e.NewValue is IViewEditManagementViewModel)
            {
                ((IViewEditManagementViewModel)e.NewValue).EndEdit += new System.EventHandler(EndEditRequest);
            }
        }
        private void EndEditRequest(object sender, EventArgs e)
        {
            this.ControlsEndEdit();
        }
    }
}
