/*
 * Code-behind for a WPF user control whose constructor builds its XAML content. It declares
 * handlers for Telerik grid cell-edit preparation and selection changes, and every handler body is
 * empty.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Velvator.Views
{
    public partial class ConsignmentItemsView : UserControl
    {
        public ConsignmentItemsView()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// Both this handler and gridPackages_PreparingCellForEdit take the same event arguments
        /// and have empty bodies, so cell-edit preparation runs no code-behind logic.
        /// </summary>
        private void gridPackages_PreparedCellForEdit(object sender, GridViewPreparingCellForEditEventArgs e)
        {
        }

        private void gridPrefRefs_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
        }

        private void gridDocuments_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
        }

        private void gridPackages_PreparingCellForEdit(object sender, GridViewPreparingCellForEditEventArgs e)
        {
            
        }
    }
}
