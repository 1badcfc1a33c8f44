/*
 * Code-behind for the settings view: MEF creates a new instance for each import and assigns the
 * SettingsVM part as its DataContext, while a button handler lets the user fill the txtXSLTPath
 * box by browsing for a folder.
 */
using GalaSoft.MvvmLight;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Microsoft.Win32;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Forms;
using System.Windows.Threading;
using Velvator.Shared;
using GalaSoft.MvvmLight.Threading;

namespace Velvator.Views
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("SettingsView")]
    public partial class SettingsView
    {
        public SettingsView()
        {
            InitializeComponent();
        }

        [Import("SettingsVM", typeof(ViewModelBase))]
        public ViewModelBase ViewModel
        {
            set { DataContext = value; }
        }

        /// <summary>
        /// Uses the Windows Forms folder dialog; the text box changes only when the user confirms
        /// with OK, so cancelling keeps the existing path.
        /// </summary>
        private void RadButtonExt_Click(object sender, RoutedEventArgs e)
        {
            var fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txtXSLTPath.Text = fbd.SelectedPath;
            }
        }
    }
}
