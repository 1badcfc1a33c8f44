/*
 * Code-behind for a MEF-exported view, created anew for each import, whose write-only ViewModel
 * property makes the part exported as DBSetupVM its DataContext.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Velvator.Views
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("DBSetupView")]
    public partial class DBSetupView
    {
        public DBSetupView()
        {
            InitializeComponent();
        }

        [Import("DBSetupVM", typeof(ViewModelBase))]
        public ViewModelBase ViewModel
        {
            set { DataContext = value; }
        }
    }
}
