/*
 * WPF view, exported through MEF under the name DataExchangeView with a new instance for each
 * import. Its report text box takes focus and jumps to its end each time its text changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CommonServiceLocator;
using System.ComponentModel.Composition;

namespace Velvator.Views
{
    [Export("DataExchangeView", typeof(UserControl)), PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DataExchangeView : UserControl
    {
        public DataExchangeView()
        {
            InitializeComponent();
        }


        void ScrolToEndOfReport()
        {
            txtReport.Focus();
            txtReport.ScrollToEnd();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// This runs on every text change, so newly appended log lines stay in view.
        /// </summary>
        private void txtReport_TextChanged(object sender, TextChangedEventArgs e)
        {
            ScrolToEndOfReport();
        }

    }
}
