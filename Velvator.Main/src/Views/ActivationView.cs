/*
 * Code-behind for a MEF-exported user control, created anew for each import (NonShared). When MEF
 * satisfies the ViewModel import, its setter-only property assigns the ViewModelBase exported as
 * "ActivationVM" to DataContext.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using GalaSoft.MvvmLight;

namespace Velvator.Views
{
    /// <summary>
    /// Interaction logic for ActivationView.xaml
    /// </summary>
    [Export("ActivationView"), PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ActivationView : UserControl
    {
        public ActivationView()
        {
            InitializeComponent();
        }

        [Import("ActivationVM", typeof(ViewModelBase))]
        public ViewModelBase ViewModel
        {
            set { DataContext = value; }
        }
    }
}
