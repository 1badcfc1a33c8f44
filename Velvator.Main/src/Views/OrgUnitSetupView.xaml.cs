/*
 * Setup screen for the organisational unit. MEF fills its data context from the OrgUnitSetupVM
 * export.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

using GalaSoft.MvvmLight;

namespace Velvator.Views
{
    [Export("OrgUnitSetupView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class OrgUnitSetupView : UserControl
    {
        public OrgUnitSetupView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Has no getter. The view model imported during composition goes straight into
        /// DataContext.
        /// </summary>
        [Import("OrgUnitSetupVM", typeof(ViewModelBase))]
        public ViewModelBase ViewModel
        {
            set { DataContext = value; }
        }
    }
}
