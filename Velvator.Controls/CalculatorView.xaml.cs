using System.Windows;

namespace Velvator.Controls
{
    /// <summary>
    /// Calculator dialog: "Preuzmi" closes it with DialogResult true, so the caller takes
    /// Calculator.Value; "Odustani" or closing gives no value.
    /// </summary>
    public partial class CalculatorView : Window
    {
        public CalculatorView()
        {
            InitializeComponent();
        }

        private void Accept_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
