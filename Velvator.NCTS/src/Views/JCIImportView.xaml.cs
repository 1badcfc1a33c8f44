/*
 * Exports this XAML-defined control to MEF as a UserControl under the contract name JCIImportView,
 * with a new instance for every import.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace Velvator.Views
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("JCIImportView", typeof(UserControl))]
    public partial class JCIImportView : UserControl
    {
        public JCIImportView()
        {
            InitializeComponent();
        }
    }
}
