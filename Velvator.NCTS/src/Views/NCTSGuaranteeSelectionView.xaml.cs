/*
 * Code-behind for a guarantee picker that lets the keyboard drive a grid while focus stays in a
 * filter text box. Key presses in txtFilter move the grid's current item, and each selection
 * change queues a scroll that brings the selected row into view. The MEF export is NonShared, so
 * each import gets its own view instance.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Velvator.Views
{
    [Export("NCTSGuaranteeSelectionView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class NCTSGuaranteeSelectionView : UserControl
    {
        public NCTSGuaranteeSelectionView()
        {
            InitializeComponent();

        }

        #region UI Events

        /// <summary>
        /// No case sets e.Handled, so every key, including Up and Down, still reaches the text box
        /// after the grid moves. Left and Right have empty cases.
        /// </summary>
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
                case Key.Left:
                    break;
                case Key.Right:
                    break;
            }
        }

        #endregion

        #region Private

        private void GridMoveToPrevious()
        {
            // The guard stops at the first row; without it, MoveCurrentToPrevious would leave the
            // view positioned before the first item.
            if (this.gridGuarantees.Items.CurrentPosition > 0)
                this.gridGuarantees.Items.MoveCurrentToPrevious();
        }

        private void GridMoveToNext()
        {
            // The guard stops at the last row instead of moving past the end; with 5 items, for
            // example, the position stays at 4.
            if (this.gridGuarantees.Items.CurrentPosition < this.gridGuarantees.Items.Count - 1)
                this.gridGuarantees.Items.MoveCurrentToNext();
        }

        private void GridMoveToStart()
        {
            this.gridGuarantees.Items.MoveCurrentToFirst();
        }

        private void GridMoveToEnd()
        {
            this.gridGuarantees.Items.MoveCurrentToLast();
        }

        #endregion

        /// <summary>
        /// Parameterless delegate type that lets the lambda be passed to Dispatcher.BeginInvoke,
        /// which takes a Delegate.
        /// </summary>
        private delegate void MyDelegate();

        private void gridGuarantees_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            if (gridGuarantees.SelectedItem != null)
            {
                // The scroll is queued rather than run at once, so it happens after the grid
                // finishes handling the selection change. UpdateLayout first brings the rows'
                // layout up to date, and any exception from the scroll is ignored.
                Dispatcher.BeginInvoke(new MyDelegate(() =>
                    {
                        try
                        {
                            gridGuarantees.UpdateLayout();
                            gridGuarantees.ScrollIntoView(gridGuarantees.SelectedItem, null);
                        }
                        catch (Exception)
                        {
                        }

                    }));
            }
        }


    }


}
