/*
 * Code-behind for a customs-office selection view, exported through MEF as a UserControl under the
 * name "CustomsOfficeSelectionView", with a new instance for each import. Keys pressed in the
 * filter text box navigate the customs-office grid: Up and Down step one row, and Home and End
 * jump to the ends. Escape empties the filter. Each selection change schedules a scroll that
 * brings the selected row into view.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using System.Windows.Input;
using Velvator.Controls;

namespace Velvator.Views
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("CustomsOfficeSelectionView", typeof(UserControl))]
    public partial class CustomsOfficeSelectionView : UserControl
    {
        #region Constructors

        public CustomsOfficeSelectionView()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers & Functions

        private void txtFilter_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The handler leaves e.Handled unset, so the text box still receives every key after
            // the grid reacts.
            switch (e.Key)
            {
                case Key.Up:
                    GridMoveToPrevious();
                    break;
                case Key.Down:
                    GridMoveToNext();
                    break;
                case Key.Home:
                    GridMoveToStart();
                    break;
                case Key.End:
                    GridMoveToEnd();
                    break;
                case Key.Escape:
                    ((TextBox)sender).Clear();
                    break;
            }
        }

        private void GridMoveToPrevious()
        {
            // Without this check, Up at position 0 would move the current item before the first
            // row; with the check, it stays on row 0.
            if (this.gridCustomsOffices.Items.CurrentPosition > 0)
                this.gridCustomsOffices.Items.MoveCurrentToPrevious();
        }

        private void GridMoveToNext()
        {
            // Count - 1 is the last valid index; with 3 rows, Down at position 2 does nothing.
            if (this.gridCustomsOffices.Items.CurrentPosition < this.gridCustomsOffices.Items.Count - 1)
                this.gridCustomsOffices.Items.MoveCurrentToNext();
        }

        private void GridMoveToStart()
        {
            // Unlike the step moves, the jumps need no bounds check, since first and last are
            // always valid targets when the grid has rows.
            this.gridCustomsOffices.Items.MoveCurrentToFirst();
        }

        private void GridMoveToEnd()
        {
            this.gridCustomsOffices.Items.MoveCurrentToLast();
        }

        private void gridCustomsOffices_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            if (this.gridCustomsOffices.SelectedItem != null)
            {
                // Deferred through the dispatcher so the scroll happens after the selection change
                // has been processed; the layout is refreshed first so ScrollIntoView measures the
                // current rows. Exceptions inside are caught and ignored.
                this.gridCustomsOffices.Dispatcher.BeginInvoke(new MyDelegate(() =>
                {
                    try
                    {
                        this.gridCustomsOffices.UpdateLayout();
                        this.gridCustomsOffices.ScrollIntoView(this.gridCustomsOffices.SelectedItem, null);
                    }
                    catch (System.Exception ex)
                    {
                    }
                }));
            }
        }

        #endregion

        /// <summary>
        /// Wraps the lambda so it can be passed as the Delegate argument of Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void MyDelegate();

        private void txtFilter_PreviewKeyDown(object sender, TextChangedEventArgs e)
        {

        }
    }

}
