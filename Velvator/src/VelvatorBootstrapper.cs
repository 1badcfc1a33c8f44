/*
 * Prism MEF bootstrapper that shows the splash and builds the composition catalog from the
 * application's assemblies plus a Modules folder. It resolves ShellView as the shell and starts
 * AppInitializer. When that reports COMPLETED, the splash closes and the main window is shown; any
 * other report shuts the application down.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Windows;
using Velvator.Printing;
using Velvator.Shared;
using CommonServiceLocator;
using Microsoft.Practices.Prism.MefExtensions;

namespace Velvator
{
    public class VelvatorBootstrapper : MefBootstrapper
    {
        public override void Run(bool runWithDefaultConfiguration)
        {
            // Shown before base.Run so it stays visible during catalog, container and module
            // setup.
            SplashView.ShowSplash();
            base.Run(runWithDefaultConfiguration);
        }

        protected override void ConfigureAggregateCatalog()
        {
            base.ConfigureAggregateCatalog();

            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(MainModule).Assembly));
            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof (VelvatorBootstrapper).Assembly));
            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(UIViewService).Assembly));
            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(PrintService).Assembly));
            // Assemblies in the Modules folder join the catalog, so module packages placed there
            // are discovered with the fixed assemblies.
            var catalog = new DirectoryCatalog("Modules");
            AggregateCatalog.Catalogs.Add(catalog);
        }

        protected override void ConfigureContainer()
        {
            base.ConfigureContainer();
            // ViewFactory receives the container itself, and registering the instance lets other
            // parts import it.
            Container.ComposeExportedValue(new ViewFactory(Container));
        }

        protected override DependencyObject CreateShell()
        {
            return ServiceLocator.Current.GetInstance<ShellView>("ShellView");
        }

        protected override void InitializeShell()
        {
            // Set as MainWindow but not shown; it stays hidden until initialization reports back.
            Application.Current.MainWindow = (Window)Shell;

            var appInitializer = AppInitializer.Current;
            appInitializer.InitializationCompleted += OnInitializationCompleted;
            AppInitializer.Current.StartInitialization();
        }

        /// <summary>
        /// Raised from RunWorkerCompleted on the UI thread, so showing and closing windows here is
        /// allowed.
        /// </summary>
        private void OnInitializationCompleted(string message)
        {
            switch (message)
            {
                case "COMPLETED":
                    SplashView.CloseSplash();
                    Application.Current.MainWindow.Show();
                    break;
                default:
                    Application.Current.Shutdown();
                    break;
            }
        }
    }
}
