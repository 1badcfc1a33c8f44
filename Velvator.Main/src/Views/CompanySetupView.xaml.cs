/*
 * Setup screen whose view model MEF imports under the contract name CompanySetupVM.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

using GalaSoft.MvvmLight;

namespace Velvator.Views
{
    [Export("CompanySetupView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CompanySetupView : UserControl
    {
        public CompanySetupView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only. MEF sets it while composing the view, and the setter makes the imported view
        /// model the data context.
        /// </summary>
        [Import("CompanySetupVM", typeof(ViewModelBase))]
        public ViewModelBase ViewModel
        {
            set { DataContext = value; }
        }
    }
}
