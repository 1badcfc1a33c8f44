using System.Windows;

namespace Velvator.Shared
{
    /// <summary>
    /// Dummy UI Velvator-NCTS Base window
    /// </summary>
    public partial class BaseWindow : Window
    {
        /// <summary>
        /// InitializeComponent loads BaseWindow.xaml, which defines no content.
        /// </summary>
        public BaseWindow()
        {
            InitializeComponent();
        }
    }
}
