/*
 * Code-behind for a MEF-exported user control, created anew for each import (NonShared). When MEF
 * satisfies the ViewModel import, its setter-only property assigns the ViewModelBase exported as
 * "UserSetupVM" to DataContext.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using GalaSoft.MvvmLight;

namespace Velvator.Views
{
    /// <summary>
    /// Interaction logic for UserSetupView.xaml
    /// </summary>
    [Export("UserSetupView"), PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class UserSetupView : UserControl
    {
        public UserSetupView()
        {
            InitializeComponent();
        }

        [Import("UserSetupVM", typeof(ViewModelBase))]
        public ViewModelBase ViewModel
        {
            set { DataContext = value; }
        }
    }
}
