/*
 * Exports this navigation control under a contract name with a shared creation policy, so the
 * container hands out one instance. The imported view model becomes its DataContext.
 */
#region

using System.ComponentModel.Composition;
using System.Windows.Controls;
using GalaSoft.MvvmLight;

#endregion

namespace Velvator.Views
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export("TDeclNavigationView", typeof (TDeclNavigationView))]
    public partial class TDeclNavigationView : UserControl
    {
        public TDeclNavigationView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The imported view model is set directly as the DataContext, and it cannot be read back
        /// through this property.
        /// </summary>
        [Import("TDeclNavigationVM", typeof (ViewModelBase))]
        public ViewModelBase ViewModel
        {
            set { DataContext = value; }
        }
    }
}
