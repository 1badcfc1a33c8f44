/*
 * Exported to MEF as the UserControl "DeclDescriptionView"; with the NonShared policy, each
 * request gets a new instance.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velvator.Views
{
    [Export("DeclDescriptionView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DeclDescriptionView : UserControl
    {
        public DeclDescriptionView()
        {
            InitializeComponent();
        }
    }
}
