/*
 * Code-behind for a WPF user control whose visual tree is defined in its paired XAML and built
 * when the control is constructed.
 */
namespace Velvator.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Velvator.Controls;
    using Velvator.Model;

    public partial class TDHeaderView : UserControl
    {
        public TDHeaderView()
        {
            // Loads the compiled XAML markup, so any named elements in it stay unset until this
            // call returns; code that touches them must come after it.
            InitializeComponent();
        }

        private void TextBoxExt_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void GridViewDataColumn_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void TextBoxExt_TextChanged_1(object sender, TextChangedEventArgs e)
        {

        }
    }
}
