/*
 * Code-behind for the login screen: MEF creates a new instance on each request and sets the
 * imported view model as its DataContext.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using Velvator.ViewModels;

namespace Velvator.Views
{
    [Export("LoginView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class LoginView : UserControl
    {
        public LoginView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only a setter exists, so afterwards the view model is reachable only through
        /// DataContext.
        /// </summary>
        [Import("LoginVM", typeof(ViewModelBase))]
        public ViewModelBase ViewModel
        {
            set { this.DataContext = value; }
        }

        /// <summary>
        /// A PasswordBox offers no bindable password, so each change is handed to the view model.
        /// </summary>
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // If DataContext holds anything other than a LoginVM, the cast yields null and the
            // password is not passed on.
            LoginVM viewModel = this.DataContext as LoginVM;
            if (viewModel != null)
            {
                viewModel.Password = ((PasswordBox)sender).Password;
            }
        }
    }
}
