/*
 * Makes this XAML-defined control available through MEF as a UserControl named
 * JCITransferTypeView, with a fresh, unshared instance built for each import.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace Velvator.Views
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("JCITransferTypeView", typeof(UserControl))]
    public partial class JCITransferTypeView : UserControl
    {
        public JCITransferTypeView()
        {
            InitializeComponent();
        }
    }
}
