/*
 * Code-behind for a WPF user control whose constructor only loads its XAML content.
 */
namespace Velvator.Views
{
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Controls;

    public partial class HouseConsignmentsBaseView : UserControl
    {
        public HouseConsignmentsBaseView()
        {
            this.InitializeComponent();
        }

      }
}
