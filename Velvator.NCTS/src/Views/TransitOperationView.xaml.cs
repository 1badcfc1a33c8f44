/*
 * Code-behind for a WPF user control that builds its XAML content in the constructor. Its two grid
 * selection-change handlers have empty bodies.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Velvator.Views
{
    public partial class TransitOperationView : UserControl
    {
        public TransitOperationView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The body is empty, so selection changes in this grid run no code-behind logic.
        /// </summary>
        private void gridPrefRefs_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
        }

        private void gridDocuments_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
        }
    }
}
