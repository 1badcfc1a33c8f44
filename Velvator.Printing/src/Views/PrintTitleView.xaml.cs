using Velvator.Controls;
using Velvator.Shared;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace Velvator.Views
{
    /// <summary>
    /// Interaction logic for PrintTitleView.xaml
    /// Printovanje linija na tabu forme, koje se pojavljuje kao Print dugme,
    /// prikazuje naslov tog taba, i omogucava izmenu
    /// </summary>
    [Export("PrintTitleView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class PrintTitleView : UserControl
    {
        public PrintTitleView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event handler za promenu konteksta. Postavlja EndEdit delegat na view model
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a DataContext implementing IViewEditManagementViewModel gets the EndEdit hook;
            // with any other DataContext the view model has no way to end editing here.
            if (e.NewValue is IViewEditManagementViewModel)
                (e.NewValue as IViewEditManagementViewModel).EndEdit += EndEditRequest;
        }

        /// <summary>
        /// Metoda koju poziva view model da bi signalizirao prekid editovanja
        /// </summary>
        void EndEditRequest(object sender, EventArgs e)
        {
            // Raised by the view model through EndEdit so that editing in this view's controls is
            // finished from outside.
            this.ControlsEndEdit();
        }

        /// <summary>
        /// Event handler za load kontrole. Postavi focus na polje naslova
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus goes to the title box on load so the user can type the new tab title straight
            // away.
            txtTitle.Focus();
        }
    }
}
