/*
 * Exported to MEF as the UserControl "DeclArrivalView"; NonShared gives every request its own
 * instance.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velvator.Views
{
    [Export("DeclArrivalView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DeclArrivalView : UserControl
    {
        public DeclArrivalView()
        {
            InitializeComponent();
        }
    }
}
