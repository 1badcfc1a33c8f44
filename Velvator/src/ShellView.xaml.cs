/*
 * Main window of the application, composed by MEF with its UI service, module manager, region
 * manager and view model injected. Once loaded it hooks its window procedure, so the message a
 * second starting instance broadcasts restores and raises this window. Setting the view model also
 * registers the window with the UI view service under a new ID.
 */
using Velvator.Shared;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Interop;
using GalaSoft.MvvmLight;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;

namespace Velvator
{
    [Export("ShellView")]
    public partial class ShellView : Window
    {
        private readonly IUIViewService _uiService;

        [Import(AllowRecomposition = false)]
        public IModuleManager ModuleManager;
        [Import(AllowRecomposition = false)]
        public IRegionManager RegionManager;

        [ImportingConstructor]
        public ShellView(IUIViewService uiService)
        {
            InitializeComponent();
            _uiService = uiService;
            Loaded += ShellView_Loaded;
        }

        private void ShellView_Loaded(object sender, RoutedEventArgs e)
        {
            // Hooked at Loaded, when the window handle already exists.
            var source = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
            source.AddHook(new HwndSourceHook(HandleMessages));
        }

        private IntPtr HandleMessages(IntPtr handle, int message, IntPtr wParameter, IntPtr lParameter, ref bool handled)
        {
            if (message == ApplicationContext.Current.AppMutexMessage)
            {
                    if (WindowState == WindowState.Minimized) WindowState = WindowState.Normal;
                    // Switching Topmost on and back brings the window to the front without leaving
                    // it always on top.
                    bool oldtop = Topmost;
                    Topmost = true;
                    Topmost = oldtop;               
            }
            // handled stays false, so the message still reaches default processing.
            return (IntPtr.Zero);
        }

        [Import("ShellVM", typeof(ViewModelBase))]
        public ViewModelBase ViewModel
        {
            set
            {
                DataContext = value;

                var viewData = DataContext as IViewIdData;
                if (viewData != null)
                {
                    // The same new ID goes into the UI service catalog, the view model and
                    // ShellViewID, linking the three.
                    var id = Guid.NewGuid();
                    _uiService.AddToCatalog(this, id);
                    viewData.ViewID = id;
                    ApplicationContext.Current.ShellViewID = id;
                }
            }
        }        

        private void Window_Closed(object sender, EventArgs e)
        {
            
        }        
    }
}
