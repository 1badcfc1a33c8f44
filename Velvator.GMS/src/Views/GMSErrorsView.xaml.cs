/*
 * Exported to MEF as a UserControl under the contract GMSErrorsView, with a new instance made for
 * each import; it only loads its XAML.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Velvator.Controls;

namespace Velvator.Views
{
    [Export("GMSErrorsView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class GMSErrorsView : UserControl
    {
        public GMSErrorsView()
        {
            InitializeComponent();
        }
    }
}
