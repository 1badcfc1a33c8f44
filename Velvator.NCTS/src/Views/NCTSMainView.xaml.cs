/*
 * Exports one shared main view through MEF, and MEF supplies the view model exported as NCTSMainVM
 * to it.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight;

namespace Velvator.Views
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export("NCTSMainView", typeof(NCTSMainView))]
    public partial class NCTSMainView: UserControl
    {
        public NCTSMainView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// MEF sets this write-only property after the constructor runs, so XAML bindings get their
        /// DataContext only once composition finishes.
        /// </summary>
        [Import("NCTSMainVM", typeof(ViewModelBase))]
        public ViewModelBase ViewModel
        {
            set
            {
                this.DataContext = value;
            }
        }
    }
}
