/*
 * Code-behind for a user control whose content comes entirely from its XAML.
 */
#region

using System.Windows.Controls;

#endregion

namespace Velvator.Views
{
    public partial class TDeclDetailsView : UserControl
    {
        public TDeclDetailsView()
        {
            InitializeComponent();
        }
    }
}
