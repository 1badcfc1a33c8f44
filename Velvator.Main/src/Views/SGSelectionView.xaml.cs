/*
 * A WPF user control, exported through MEF with a new instance per import, that lets keys typed in
 * a filter text box steer the current item of a Telerik grid. Up, Down, Home and End in the box
 * move the grid's current item, and Escape clears the box. Whenever the grid's selection changes
 * to a non-null item, a scroll to that item is queued on the grid's dispatcher.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Velvator.Views
{
    [Export("SGSelectionView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SGSelectionView : UserControl
    {
        public SGSelectionView()
        {
            InitializeComponent();
        }

        private void txtFilter_PreviewKeyDown(object sender, KeyEventArgs e)
        {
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
                    txtFilter.Clear();
                    break;

                // Left and Right match no action, so the text box keeps handling them as caret
                // movement.
                case Key.Left:
                    break;

                case Key.Right:
                    break;
            }
        }

        private void GridMoveToPrevious()
        {
            // Stops at position 0, so Up on the first row leaves the current item unchanged.
            if (gridCodeList.Items.CurrentPosition > 0)
                gridCodeList.Items.MoveCurrentToPrevious();
        }

        private void GridMoveToNext()
        {
            // With 5 items the last position is 4; Down there leaves the current item unchanged.
            if (gridCodeList.Items.CurrentPosition < gridCodeList.Items.Count - 1)
                gridCodeList.Items.MoveCurrentToNext();
        }

        private void GridMoveToStart()
        {
            gridCodeList.Items.MoveCurrentToFirst();
        }

        private void GridMoveToEnd()
        {
            gridCodeList.Items.MoveCurrentToLast();
        }

        private delegate void MyDelegate();

        private void gridCodeList_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            if (gridCodeList.SelectedItem != null)
            {
                var disp = gridCodeList.Dispatcher;
                MyDelegate action = () => 
                {
                    try
                    {
                        gridCodeList.UpdateLayout();
                        gridCodeList.ScrollIntoView(gridCodeList.SelectedItem, null);
                    }
                    catch (Exception)
                    { } 
                };
                // Queued rather than run at once, so the scroll happens after this handler
                // returns; any exception from layout or scrolling is swallowed.
                disp.BeginInvoke(action, null);
            }
        }
    }
}
