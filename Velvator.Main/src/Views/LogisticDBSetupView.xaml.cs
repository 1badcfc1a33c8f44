/*
 * Code-behind for the logistic database setup view, exported as "LogisticDBSetupView"; MEF injects
 * the view model exported as "LogisticDBSetupVM", and it becomes the data context.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using GalaSoft.MvvmLight;

namespace Velvator.Views
{
    [Export("LogisticDBSetupView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class LogisticDBSetupView : UserControl
    {
        public LogisticDBSetupView()
        {
            InitializeComponent();
        }

        [Import("LogisticDBSetupVM", typeof(ViewModelBase))]
        public ViewModelBase ViewModel
        {
            // Only composition sets this property; the value is stored as DataContext for binding.
            set
            {
                this.DataContext = value;
            }
        }
    }
}
