/*
 * Code-behind for a view exported through MEF under a string contract, with NonShared creation so
 * each import gets a new instance. Arrow, Home and End keys pressed in a filter text box move the
 * current item of gridGoodsItems' item collection. Each new selection then queues a dispatcher
 * call that scrolls the selected row into view.
 */
namespace Velvator.Views
{
    using System;
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Telerik.Windows.Controls;


    [Export("DeclConsignmentItemsView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DeclConsignmentItemsView : UserControl
    {
        public DeclConsignmentItemsView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Up, Down, Home and End move the grid's current row so rows can be browsed while typing
        /// in the filter box. Escape, Left and Right do nothing here. Handled is never set, so
        /// every key still reaches the text box.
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
            // At position 0, MoveCurrentToPrevious would move before the first item to -1, leaving
            // no current item, so the move is skipped there.
            if (gridGoodsItems.Items.CurrentPosition > 0) gridGoodsItems.Items.MoveCurrentToPrevious();
        }

        private void GridMoveToNext()
        {
            // With 5 items the last index is 4, so no move happens at 4. With no items, Count - 1
            // is -1 and the current position of -1 is not below it, so nothing moves.
            if (gridGoodsItems.Items.CurrentPosition < gridGoodsItems.Items.Count - 1) gridGoodsItems.Items.MoveCurrentToNext();
        }

        private void GridMoveToStart() { gridGoodsItems.Items.MoveCurrentToFirst(); }

        private void GridMoveToEnd() { gridGoodsItems.Items.MoveCurrentToLast(); }

        private void gridGoodsItems_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            if (gridGoodsItems.SelectedItem != null)
            {
                // The scroll is queued on the dispatcher instead of running inside the selection
                // event. UpdateLayout makes the grid measure its rows before ScrollIntoView
                // locates the item. Any exception is caught and dropped, so a failed scroll leaves
                // the selection as it is.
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
        /// A parameterless delegate type that wraps the anonymous method passed to
        /// Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void MyDelegate();

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var info = System.Threading.Thread.CurrentThread.CurrentCulture;
        }

        /// <summary>
        /// Escape only returns early. Handled is left unset, so the key still tunnels down to the
        /// focused child.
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
