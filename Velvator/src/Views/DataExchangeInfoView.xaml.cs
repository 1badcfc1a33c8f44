using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velvator.Views
{
    /// <summary>
    /// The state of the shell's data exchange, shown by InternalDataExchangeVM with itself as the
    /// data context.
    /// </summary>
    [Export("DataExchangeInfoView", typeof(UserControl)), PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DataExchangeInfoView : UserControl
    {
        public DataExchangeInfoView()
        {
            InitializeComponent();
        }
    }
}
