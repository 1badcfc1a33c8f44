/*
 * Exports one shared messages view through MEF, and the view model exported as NCTSMessagesVM
 * becomes its DataContext.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using GalaSoft.MvvmLight;

namespace Velvator.Views
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export("NCTSMessagesView", typeof(NCTSMessagesView))]
    public partial class NCTSMessagesView: UserControl
    {
        public NCTSMessagesView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// MEF injects the view model after construction, so bindings have no source until
        /// composition sets it here.
        /// </summary>
        [Import("NCTSMessagesVM", typeof(ViewModelBase))]
        public ViewModelBase ViewModel
        {
            set
            {
                this.DataContext = value;
            }
        }
    }
}
