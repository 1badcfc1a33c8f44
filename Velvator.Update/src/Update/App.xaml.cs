using System.Windows;

namespace Velvator.Update
{
    /// <summary>
    /// Starts the updater: UpdateView builds its UpdateInit, initializes it when loaded and starts
    /// the update on the Start button.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new UpdateView().Show();
        }
    }
}
