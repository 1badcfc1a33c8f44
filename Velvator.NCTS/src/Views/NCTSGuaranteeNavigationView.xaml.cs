/*
 * Code-behind exported through MEF under its own name and type with the Shared policy, so the
 * container hands out a single instance; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Velvator.Shared;
using Velvator.Controls;
using System.ComponentModel.Composition;

namespace Velvator.Views
{
    [Export("NCTSGuaranteeNavigationView", typeof(NCTSGuaranteeNavigationView))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class NCTSGuaranteeNavigationView : UserControl
    {
        public NCTSGuaranteeNavigationView()
        {
            InitializeComponent();
        }
    }
}
