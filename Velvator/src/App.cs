/*
 * Starts the WPF application and keeps it to a single instance. OnStartup first claims a named
 * mutex. A second instance broadcasts a registered window message, which the running shell window
 * answers by restoring itself, and then exits. The first instance sets Serbian culture on the UI
 * thread, the control theme, the dispatcher helper and localization, then hands control to the
 * bootstrapper. The mutex is kept in ApplicationContext and released by Dispose when the
 * application exits.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using GalaSoft.MvvmLight.Threading;
using Velvator.Localization;
using Velvator.Shared;
using Telerik.Windows.Controls;

namespace Velvator
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application, IDisposable
    {
        #region NativeMethods

        internal class NativeMethods
        {
            public static readonly int WM_SHOWME = RegisterWindowMessage("WM_SHOWME");

            public const int HWND_BROADCAST = 0xffff;

            [DllImport("user32")]
            public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

            [DllImport("user32")]
            public static extern int RegisterWindowMessage(string message);
        }

        #endregion

        /// <summary>
        /// Only an instance that owns the mutex keeps it in ApplicationContext; the second-instance
        /// path clears it first, so the release here is skipped for a mutex this process does not
        /// hold.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (ApplicationContext.Current.AppMutex != null)
                {
                    ApplicationContext.Current.AppMutex.ReleaseMutex();
                    ApplicationContext.Current.AppMutex.Close();
                    ApplicationContext.Current.AppMutex = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            bool alreadyRunning;
            var appGuid = (assembly.GetType().GUID).ToString();
            var appName = assembly.GetName().Name;
            // Doubled braces are literal in the format string, so the name reads
            // Local\{guid}{name}; the Local\ prefix scopes the mutex to the current session.
            var mutexId = string.Format(CultureInfo.InvariantCulture, "Local\\{{{0}}}{{{1}}}", appGuid, appName);
            // The out value is true when this call created the mutex and so owns it, and false
            // when another process already has it.
            ApplicationContext.Current.AppMutex = new Mutex(true, mutexId, out alreadyRunning);
            // RegisterWindowMessage returns the same ID in every process for the same string, so
            // both instances agree on it and ShellView compares incoming messages against it.
            ApplicationContext.Current.AppMutexMessage = NativeMethods.RegisterWindowMessage(mutexId);
            if (!alreadyRunning)
            {
                ApplicationContext.Current.AppMutex = null;
                NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, ApplicationContext.Current.AppMutexMessage, IntPtr.Zero, IntPtr.Zero);
                Application.Current.Shutdown();
                return;
            }

            base.OnStartup(e);
            var culture = new CultureInfo("sr");
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            StyleManager.ApplicationTheme = new Windows8Theme();
            DispatcherHelper.Initialize();
            LocalizationManager.Manager = new LocalizationManager
            {
                ResourceManager = LocalizationRS.ResourceManager
            };
            var bootstrapper = new VelvatorBootstrapper();
            bootstrapper.Run();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            Dispose();
            base.OnExit(e);
        }
    }
}
