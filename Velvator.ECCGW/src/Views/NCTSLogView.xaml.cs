/*
 * WPF view, exported through MEF under the name NCTSLogView with a new instance for each import.
 * Its report text box takes focus and scrolls to its end whenever its text changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CommonServiceLocator;
using System.ComponentModel.Composition;

namespace Velvator.Views
{
    [Export("NCTSLogView", typeof(UserControl)), PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class NCTSLogView : UserControl
    {
        public NCTSLogView()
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
        /// This runs on every change, so the latest log text stays visible.
        /// </summary>
        private void txtReport_TextChanged(object sender, TextChangedEventArgs e)
        {
            ScrolToEndOfReport();
        }

    }
}
