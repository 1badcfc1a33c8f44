using System;
using System.Windows.Input;
using System.Windows.Threading;

namespace Velvator.Shared
{
    /// <summary>
    /// Shows the wait cursor while the UI thread is busy.
    /// </summary>
    public static class UiServices
    {
        private static bool _isBusy;

        /// <summary>
        /// Sets the wait cursor until the dispatcher of the calling (UI) thread is idle again.
        /// </summary>
        public static void SetBusyState()
        {
            if (_isBusy)
            {
                return;
            }
            _isBusy = true;
            Mouse.OverrideCursor = Cursors.Wait;
            new DispatcherTimer(TimeSpan.Zero, DispatcherPriority.ApplicationIdle, BusyStateEnded,
                Dispatcher.CurrentDispatcher);
        }

        private static void BusyStateEnded(object sender, EventArgs e)
        {
            ((DispatcherTimer)sender).Stop();
            _isBusy = false;
            Mouse.OverrideCursor = null;
        }
    }
}
