/*
 * Code-behind for a user control that only loads its XAML and has no MEF export.
 */
using System.Windows.Controls;
using Velvator.Controls;
using Telerik.Windows.Controls;

namespace Velvator.Views
{
    public partial class GMSMessagesView : UserControl
    {
        public GMSMessagesView()
        {
            InitializeComponent();
        }
    }
}
