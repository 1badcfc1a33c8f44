/*
 * Code-behind for a selection view in which keys typed into the filter text box move the current
 * row of gridJCIs. Up and Down step one row within the grid's bounds, while Home and End jump to
 * the first or last row. Whenever a row becomes selected, the grid scrolls it into view through a
 * dispatcher call queued to run after the handler returns.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Velvator.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Velvator.Views
{
    [PartCreationPolicy(CreationPolicy.NonShared), Export("JCISelectionView", typeof(UserControl))]
    public partial class JCISelectionView : UserControl
    {
        public JCISelectionView()
        {
            InitializeComponent();
        }



        #region Private methods

        /// <summary>
        /// Runs on PreviewKeyDown, so it sees the keys before the text box does. e.Handled is never
        /// set, so the text box still receives every key, including Home and End.
        /// </summary>
        private void txtFilter_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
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
                    break;
                case Key.Left:
                    break;
                case Key.Right:
                    break;
            }

        }

        private void GridMoveToPrevious()
        {
            // The guard at position 0 keeps Up on the first row from moving the current item
            // before the start.
            if (gridJCIs.Items.CurrentPosition > 0)
                gridJCIs.Items.MoveCurrentToPrevious();
        }

        private void GridMoveToNext()
        {
            // Stops at the last row, so Down on it does not move the current item past the end.
            if (gridJCIs.Items.CurrentPosition < gridJCIs.Items.Count - 1)
                gridJCIs.Items.MoveCurrentToNext();

        }

        private void GridMoveToStart()
        {
            gridJCIs.Items.MoveCurrentToFirst();
        }

        private void GridMoveToEnd()
        {
            gridJCIs.Items.MoveCurrentToLast();
        }

     
        #endregion Private methods

        private void gridJCIs_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            if (gridJCIs.SelectedItem != null)
            {
                // Deferred through the dispatcher so the grid can finish processing the selection
                // first. UpdateLayout then builds the row containers before ScrollIntoView, and
                // any exception from the scroll is discarded.
                gridJCIs.Dispatcher.BeginInvoke(new MyDelegate(delegate
                {
                    try
                    {
                        gridJCIs.UpdateLayout();
                        gridJCIs.ScrollIntoView(gridJCIs.SelectedItem, null);
                    }
                    catch (Exception) { }
                }));
            }
        }
    #region DEFINE DELEGATE FOR AVOID REFRESH BEHAVIOR

        /// <summary>
        /// Parameterless delegate type used only to wrap the anonymous method passed to
        /// BeginInvoke.
        /// </summary>
        private delegate void MyDelegate();

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        }

        #endregion

        private void dateperiods_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A left-button release on the date periods element closes periodsButton.
            periodsButton.IsOpen = false;
        }


        private void gridGoodsItems_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {


        }
    }
}
