/*
 * Code-behind for a MEF-exported control; the NonShared policy gives each import its own instance.
 * It pairs a filter text box with a Telerik grid. Up, Down, Home and End in the filter box move
 * the grid's current item, so the user can browse rows without leaving the text box. Escape clears
 * the filter. Each selection change scrolls the selected row into view asynchronously.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Telerik.Windows.Data;
using System.ComponentModel.Composition;
using System.Windows.Threading;

namespace Velvator.Views
{
    [Export("SimplificationIDsView", typeof(UserControl))]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class SimplificationIDsView : UserControl
    {
        public SimplificationIDsView()
        {
            InitializeComponent();
        }

        private void txtFilter_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // e.Handled is never set, so these keys still reach the text box after the grid moves.
            switch (e.Key)
            {
                case Key.Up:
                    {
                        this.GridMoveToPrevious();
                    }
                    break;
                case Key.Down:
                    {
                        GridMoveToNext();
                    }
                    break;
                case Key.Home:
                    {
                        GridMoveToStart();
                    }
                    break;
                case Key.End:
                    {
                        GridMoveToEnd();
                    }
                    break;
                case Key.Escape:
                    {
                        this.txtFilter.Clear();
                    }
                    break;
                case Key.Left:
                    {
                    }
                    break;
                case Key.Right:
                    {
                    }
                    break;
            }
        }

        private void GridMoveToPrevious()
        {
            // The guard stops Up at the first row; at position 0, MoveCurrentToPrevious would move
            // to position -1, before the first item.
            if (this.gridSimplIDs.Items.CurrentPosition > 0)
                this.gridSimplIDs.Items.MoveCurrentToPrevious();
        }

        private void GridMoveToNext()
        {
            // The guard stops Down at the last row; for example, with 10 rows, position 9 stays
            // put instead of moving past the end to 10.
            if (this.gridSimplIDs.Items.CurrentPosition < this.gridSimplIDs.Items.Count - 1)
                this.gridSimplIDs.Items.MoveCurrentToNext();
        }

        private void GridMoveToStart()
        {
            this.gridSimplIDs.Items.MoveCurrentToFirst();
        }

        private void GridMoveToEnd()
        {
            this.gridSimplIDs.Items.MoveCurrentToLast();
        }

        private void gridSimplIDs_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            if (this.gridSimplIDs.SelectedItem != null)
            {
                // Deferred through the dispatcher so the scroll runs after the selection change
                // completes. UpdateLayout runs first so the rows are measured before
                // ScrollIntoView, and any exception from either call is swallowed.
                gridSimplIDs.Dispatcher.BeginInvoke((MyDelegate)(() =>
                {
                    try
                    {
                        gridSimplIDs.UpdateLayout();
                        gridSimplIDs.ScrollIntoView(gridSimplIDs.SelectedItem, null);
                    }
                    catch (Exception)
                    {

                    }
                }));
            }
        }

        /// <summary>
        /// A parameterless delegate type, needed because Dispatcher.BeginInvoke takes a Delegate
        /// and a lambda must be cast to a concrete delegate type.
        /// </summary>
        delegate void MyDelegate();
    }
}
