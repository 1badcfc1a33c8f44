/*
 * Code-behind for the declaration view, created anew for each request, which connects to the
 * optional view model interfaces its DataContext implements. The EndEdit event makes the controls
 * commit pending edits, and named event messages move focus inside the nested items view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Velvator.Shared;
using Velvator.Controls;
using System.ComponentModel.Composition;
using System.Windows.Input;

namespace Velvator.Views
{
    [Export("TDeclarationView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class TDeclarationView : UserControl
    {
        public TDeclarationView()
        {
            InitializeComponent();
        }

        private void RadMaskedNumericInput_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }  

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Each interface is checked on its own, so a view model implementing several of them
            // gets a subscription for each.
            if (e.NewValue is IViewEditManagementViewModel)
            {
                ((IViewEditManagementViewModel)e.NewValue).EndEdit += new EventHandler(EndEditRequest);
            }

            if (e.NewValue is IPopupInfoViewModel)
            {
                ((IPopupInfoViewModel)e.NewValue).ShowPopupInfo += new EventHandler<PopupInfoEventArgs>(ShowPopupInfo);
            }

            if (e.NewValue is IEventMessagesViewModel)
            {
                ((IEventMessagesViewModel)e.NewValue).EventMessage += new EventHandler<EventMessageEventArgs>(EventMessage);
            }
        }

        void EndEditRequest(object sender, EventArgs e)
        {
            this.ControlsEndEdit();
        }

        void ShowPopupInfo(object sender, PopupInfoEventArgs e)
        {

        }
 
        private void TextBoxExt_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Dispatches on the event type string; only "GoodsItemChanged" is handled, by focusing the
        /// country of dispatch field in ItemsView, and other types are ignored.
        /// </summary>
        private void EventMessage(object sender, EventMessageEventArgs e)
        {
            switch (e.EventType)
            {
                case "GoodsItemChanged":
                    ItemsView.txtCountryDispatch.Focus();
                    break;
            }
        }
    }
}
