/*
 * Code-behind for a WPF navigation view that MEF exports under its own concrete type, sharing a
 * single instance per container so every import receives the same control.
 */
using System.ComponentModel.Composition;
using Velvator.Model;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Ioc;
using Velvator.NCTS;
using Telerik.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using Velvator.Controls;

namespace Velvator.Views
{
    [Export("NCTSMessagesNavigationView", typeof(NCTSMessagesNavigationView))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class NCTSMessagesNavigationView : UserControl
    {
        public NCTSMessagesNavigationView()
        {
            // The constructor only loads the XAML-defined content; this class sets no DataContext.
            this.InitializeComponent();
        }
    }
}
