using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velvator.Views
{
    /// <summary>
    /// Shows the formatted XML of one exchanged message (NCTSMessageVM.Message).
    /// </summary>
    [Export("NCTSMessageView", typeof(UserControl)), PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class NCTSMessageView : UserControl
    {
        public NCTSMessageView()
        {
            InitializeComponent();
        }
    }
}
