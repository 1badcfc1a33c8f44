/*
 * Code-behind for a black-list view, exported through MEF as a UserControl under the name
 * "BlackListView", with a new instance created for each import. While focus stays in the filter
 * text box, the Up, Down, Home and End keys move the grid's current item, and Escape clears the
 * filter text. Whenever the grid's selection changes, a deferred call scrolls the selected row
 * into view.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using System.Windows.Input;
using Velvator.Controls;
using GalaSoft.MvvmLight;

namespace Velvator.Views
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("BlackListView", typeof(UserControl))]
    public partial class BlackListView : UserControl
    {
        public BlackListView()
        {
            InitializeComponent();
        }

        private void txtFilter_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // e.Handled is never set, so each key still reaches the text box after the grid has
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
            }
        }

        private void GridMoveToPrevious()
        {
            // The guard stops Up on the first row from moving current to before-first; at position
            // 0 nothing happens.
            if (this.gridBlackList.Items.CurrentPosition > 0)
                this.gridBlackList.Items.MoveCurrentToPrevious();
        }

        private void GridMoveToNext()
        {
            // With 5 items the last index is 4, so Down at position 4 leaves the current item
            // where it is.
            if (this.gridBlackList.Items.CurrentPosition < this.gridBlackList.Items.Count - 1)
                this.gridBlackList.Items.MoveCurrentToNext();
        }

        private void GridMoveToStart()
        {
            this.gridBlackList.Items.MoveCurrentToFirst();
        }

        private void GridMoveToEnd()
        {
            this.gridBlackList.Items.MoveCurrentToLast();
        }

        private void gridBlackList_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            if (this.gridBlackList.SelectedItem != null)
            {
                // Queued on the grid's dispatcher so it runs after the selection change completes;
                // UpdateLayout brings the layout up to date before ScrollIntoView, and any
                // exception from either call is caught and dropped, leaving the selection as it
                // was.
                this.gridBlackList.Dispatcher.BeginInvoke(new MyDelegate(() =>
                    {
                        try
                        {
                            this.gridBlackList.UpdateLayout();
                            this.gridBlackList.ScrollIntoView(this.gridBlackList.SelectedItem, null);
                        }
                        catch (System.Exception ex)
                        {
                        }
                    }));
            }
        }

        /// <summary>
        /// A concrete parameterless delegate type is needed because Dispatcher.BeginInvoke takes a
        /// Delegate, to which a lambda cannot convert directly.
        /// </summary>
        private delegate void MyDelegate();

        private void txtFilter_PreviewKeyDown(object sender, TextChangedEventArgs e)
        {

        }
    }
}
