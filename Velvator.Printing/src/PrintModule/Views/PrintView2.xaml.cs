using System.Windows;
using System.Windows.Controls;


namespace Velvator.PrintModule.Views
{
    /// <summary>
    /// Interaction logic for PrintView2.xaml
    /// </summary>
    public partial class PrintView2 : Window
    {
        /// <summary>
        /// Plain window holding an empty FlowDocumentScrollViewer; it has no logic of its own.
        /// </summary>
        public PrintView2()
        {
            InitializeComponent();
        }
    }
}
