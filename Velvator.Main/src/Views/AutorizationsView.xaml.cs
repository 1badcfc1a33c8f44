/*
 * Lets the filter text box drive the gridCAIDs grid. Up, Down, Home and End pressed in the box
 * move the grid's current item, and Escape empties the box. Every selection change to a non-null
 * item scrolls that row into view once the dispatcher gets to it.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Telerik.Windows.Controls;

namespace Velvator.Views
{
    [Export("AutorizationsView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class AutorizationsView : UserControl
    {
        public AutorizationsView()
        {
            InitializeComponent();
        }

        #region Events

        private void txtFilter_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // No case sets e.Handled, so each key still reaches the text box after the grid has
            // moved.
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
                case Key.Left:
                    break;
                case Key.Right:
                    break;
            }
        }

        #endregion Events

        #region Grid navigation methods

        /// <summary>
        /// GridMoveToPrevious
        /// </summary>
        private void GridMoveToPrevious()
        {
            // At position 0 nothing happens, so Up never moves before the first row.
            if (gridCAIDs.Items.CurrentPosition > 0) gridCAIDs.Items.MoveCurrentToPrevious();
        }

        /// <summary>
        /// GridMoveToNext
        /// </summary>
        private void GridMoveToNext()
        {
            // Down stops at the last row: with 5 items at position 4, the test 4 < 4 fails and the
            // position stays.
            if (gridCAIDs.Items.CurrentPosition < gridCAIDs.Items.Count - 1) gridCAIDs.Items.MoveCurrentToNext();
        }

        /// <summary>
        /// GridMoveToStart
        /// </summary>
        private void GridMoveToStart()
        {
            gridCAIDs.Items.MoveCurrentToFirst();
        }

        /// <summary>
        /// GridMoveToEnd
        /// </summary>
        private void GridMoveToEnd()
        {
            gridCAIDs.Items.MoveCurrentToLast();
        }

        #endregion Grid navigation methods

        #region Grid events

        /// <summary>
        /// gridCAIDs_SelectionChanged
        /// </summary>
        private void gridCAIDs_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            if (gridCAIDs.SelectedItem != null)
            {
                // The scroll is queued on the dispatcher so it runs after the selection change
                // finishes. UpdateLayout brings the rows up to date first so ScrollIntoView can
                // reach the item.
                gridCAIDs.Dispatcher.BeginInvoke(new MyDelegate(() =>
                {
                    try
                    {
                        gridCAIDs.UpdateLayout();
                        gridCAIDs.ScrollIntoView(gridCAIDs.SelectedItem, null);
                    }
                    catch (Exception) { }
                }));
            }
        }

        /// <summary>
        /// A parameterless delegate type gives the lambda the concrete type that BeginInvoke's
        /// Delegate parameter needs.
        /// </summary>
        private delegate void MyDelegate();

        #endregion Grid events
    }
}
