/*
 * A user control exported to MEF as a single shared instance. Its DataContext comes from the
 * imported GQueryRequestsListVM view model. Its only other code closes periodsButton after a click
 * on dateperiods.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight;

namespace Velvator.Views
{
    [Export("GQueryRequestsListView", typeof(GQueryRequestsListView))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class GQueryRequestsListView : UserControl
    {
        public GQueryRequestsListView()
        {
            this.InitializeComponent();
        }

        [Import("GQueryRequestsListVM", typeof(ViewModelBase))]
        public ViewModelBase ViewModel
        {
            set
            {
                this.DataContext = value;
            }
        }


        /// <summary>
        /// Sets periodsButton.IsOpen to false when the left mouse button is released over
        /// dateperiods, so picking a period also closes it.
        /// </summary>
        private void dateperiods_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            periodsButton.IsOpen = false;
        }
    }
}
