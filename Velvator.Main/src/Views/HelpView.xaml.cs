using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velvator.Views
{
    /// <summary>
    /// Help page of the main menu: a short guide, with no view model.
    /// </summary>
    [Export("HelpView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class HelpView : UserControl
    {
        public HelpView()
        {
            InitializeComponent();
        }
    }
}
