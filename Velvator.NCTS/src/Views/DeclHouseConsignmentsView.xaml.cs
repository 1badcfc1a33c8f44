/*
 * Code-behind for a MEF-exported view with NonShared creation. Its filter-box key handling and
 * selection scrolling work on a grid named gridGoodsItems. Up, Down, Home and End move that grid's
 * current item within the collection bounds. Each non-null selection queues a deferred
 * UpdateLayout and ScrollIntoView through the dispatcher.
 */
namespace Velvator.Views
{
    using System;
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Telerik.Windows.Controls;

    [Export("DeclHouseConsignmentsView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DeclHouseConsignmentsView : UserControl
    {
        public DeclHouseConsignmentsView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Up, Down, Home and End in the filter box drive the grid's current row. Escape, Left and
        /// Right do nothing, and the event is not marked handled, so the text box still gets every
        /// key.
        /// </summary>
        private void txtFilter_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Up: GridMoveToPrevious(); break;
                case Key.Down: GridMoveToNext(); break;
                case Key.Home: GridMoveToStart(); break;
                case Key.End: GridMoveToEnd(); break;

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
            // Stops at index 0, since moving back from the first item would set the current
            // position to -1 with no current item.
            if (gridGoodsItems.Items.CurrentPosition > 0) gridGoodsItems.Items.MoveCurrentToPrevious();
        }

        private void GridMoveToNext()
        {
            // For 3 items the move is skipped at index 2, so the position never reaches Count. An
            // empty grid gives -1 < -1, which is false, so nothing moves.
            if (gridGoodsItems.Items.CurrentPosition < gridGoodsItems.Items.Count - 1) gridGoodsItems.Items.MoveCurrentToNext();
        }

        private void GridMoveToStart() { gridGoodsItems.Items.MoveCurrentToFirst(); }

        private void GridMoveToEnd() { gridGoodsItems.Items.MoveCurrentToLast(); }

        private void gridGoodsItems_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            if (gridGoodsItems.SelectedItem != null)
            {
                // Deferring through BeginInvoke lets the selection change finish before scrolling.
                // UpdateLayout makes rows measurable first. Exceptions from either call are caught
                // and ignored.
                gridGoodsItems.Dispatcher.BeginInvoke(new MyDelegate(delegate ()
                {
                    try
                    {
                        gridGoodsItems.UpdateLayout();
                        gridGoodsItems.ScrollIntoView(gridGoodsItems.SelectedItem, null);
                    }
                    catch (Exception)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// A parameterless delegate used only to hand the anonymous scroll method to the
        /// dispatcher.
        /// </summary>
        private delegate void MyDelegate();

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var info = System.Threading.Thread.CurrentThread.CurrentCulture;
        }

        /// <summary>
        /// Escape returns without setting Handled, so it still tunnels to the focused element.
        /// </summary>
        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Escape:
                    return;
            }
        }
    }
}
