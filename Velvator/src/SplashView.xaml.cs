/*
 * Splash window kept as one static instance, shown while startup runs, with a status text callers
 * can change.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velvator
{
    public partial class SplashView : Window
    {
        private static SplashView _splash;

        public SplashView()
        {
            InitializeComponent();
        }

        public static void ShowSplash()
        {
            if (_splash == null)
                _splash = new SplashView();

            _splash.Show();
        }

        public static void CloseSplash()
        {
            // Requires ShowSplash to have run first, since _splash is only created there.
            _splash.Close();
        }

        public void DisplayMessage(string message)
        {
            txtStatus.Text = message;
        }
    }
}
