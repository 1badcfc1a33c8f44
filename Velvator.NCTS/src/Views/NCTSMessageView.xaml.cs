/*
 * Exported to MEF as the UserControl "NCTSMessageView", with a new instance for each request;
 * UserControl_Loaded hands control to the NCTSMessageVM in DataContext by running its
 * ViewLoadedCommand with no parameter.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Velvator.ViewModels;

namespace Velvator.Views
{
    /// <summary>
    /// The XML of an exchanged message (NCTSMessageVM).
    /// </summary>
    [Export("NCTSMessageView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class NCTSMessageView : UserControl
    {
        public NCTSMessageView()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The as cast gives null for an unset DataContext or one of another type, so the
            // handler then does nothing.
            var viewModel = DataContext as NCTSMessageVM;
            if (viewModel != null && viewModel.ViewLoadedCommand != null)
                viewModel.ViewLoadedCommand.Execute(null);
        }
    }
}
