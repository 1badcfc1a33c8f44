/*
 * Creates its own DBSetupVM as DataContext before InitializeComponent, so bindings resolve against
 * it as the XAML loads, and closes itself from a button click handler.
 */
using Velvator.ViewModels;
using System.Windows;
using Telerik.Windows.Controls;

namespace Velvator.Views
{
    /// <summary>
    /// Interaction logic for SettingsView.xaml
    /// </summary>
    public partial class SettingsView : Window
    {
        public SettingsView()
        {
            InitializeView();
            InitializeComponent();
        }
        private void InitializeView()
        {
            DataContext = new DBSetupVM();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
