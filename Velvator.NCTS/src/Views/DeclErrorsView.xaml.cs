/*
 * Code-behind for a WPF user control that MEF exports as a UserControl, creating a new instance
 * for each import.
 */
using System.ComponentModel.Composition;
using GalaSoft.MvvmLight.Ioc;
using Velvator.Controls;
using Velvator.Model;
using System.Windows.Controls;

namespace Velvator.Views
{
    [Export("DeclErrorsView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DeclErrorsView : UserControl
    {
        public DeclErrorsView()
        {
            // Builds the control's content from its XAML markup.
            this.InitializeComponent();
        }
    }
}
