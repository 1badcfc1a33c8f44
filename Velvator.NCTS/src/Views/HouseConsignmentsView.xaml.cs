/*
 * Code-behind for a WPF user control that loads its XAML in the constructor. It declares two
 * selection-change handlers for document and reference grids, both with empty bodies.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Velvator.Views
{
    public partial class HouseConsignmentsView : UserControl
    {
        public HouseConsignmentsView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The empty body means a selection change here runs no code-behind logic.
        /// </summary>
        private void gridDocuments_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
        }

        private void gridPrefRefs_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
        }
    }
}
