using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velvator.Views
{
    /// <summary>
    /// Dialog view; its view model comes from the caller through IUIViewService.ShowDialogView.
    /// </summary>
    [Export("AutorizationPlacesView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class AutorizationPlacesView : UserControl
    {
        public AutorizationPlacesView()
        {
            InitializeComponent();
        }
    }
}
