/*
 * A user control that MEF exports as one shared instance. During composition MEF injects the view
 * model exported as GMSMainVM, and the setter-only ViewModel property makes it the DataContext for
 * the XAML bindings.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using GalaSoft.MvvmLight;

namespace Velvator.Views
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export("GMSMainView", typeof(GMSMainView))]
    public partial class GMSMainView : UserControl
    {
        public GMSMainView()
        {
            this.InitializeComponent();
        }


        [Import("GMSMainVM", typeof(ViewModelBase))]
        public ViewModelBase ViewModel
        {
            set
            {
                this.DataContext = value;
            }
        }
    }
}
