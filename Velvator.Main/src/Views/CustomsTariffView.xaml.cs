/*
 * Code-behind for the customs tariff grid. The filter box moves the grid's current row with Up,
 * Down, Home and End, and Escape clears it. Selection changes scroll the selected row into view
 * after layout. Two more text boxes filter the grid: one matches a substring of the Naimenovanje
 * column and the other a prefix of the TB column. Each filter update clears every descriptor
 * first, so at most one of the two filters is in force at a time.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Velvator.Views
{
    [Export("CustomsTariffView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CustomsTariffView : UserControl
    {
        public CustomsTariffView()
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
            if (gridCustomsTariff.Items.CurrentPosition > 0) gridCustomsTariff.Items.MoveCurrentToPrevious();
        }

        /// <summary>
        /// GridMoveToNext
        /// </summary>
        private void GridMoveToNext()
        {
            // Down stops at the last row: with 5 items at position 4, the test 4 < 4 fails and
            // nothing moves.
            if (gridCustomsTariff.Items.CurrentPosition < gridCustomsTariff.Items.Count - 1) gridCustomsTariff.Items.MoveCurrentToNext();
        }

        /// <summary>
        /// GridMoveToStart
        /// </summary>
        private void GridMoveToStart()
        {
            gridCustomsTariff.Items.MoveCurrentToFirst();
        }

        /// <summary>
        /// GridMoveToEnd
        /// </summary>
        private void GridMoveToEnd()
        {
            gridCustomsTariff.Items.MoveCurrentToLast();
        }

        #endregion Grid navigation methods

        #region Grid events

        /// <summary>
        /// gridCustomsTariff_SelectionChanged
        /// </summary>
        private void gridCustomsTariff_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            if (gridCustomsTariff.SelectedItem != null)
            {
                // The scroll is queued on the dispatcher so it runs after the selection change
                // completes, and UpdateLayout brings the rows up to date before ScrollIntoView.
                gridCustomsTariff.Dispatcher.BeginInvoke(new MyDelegate(() =>
                {
                    try
                    {
                        gridCustomsTariff.UpdateLayout();
                        gridCustomsTariff.ScrollIntoView(gridCustomsTariff.SelectedItem, null);
                    }
                    catch (Exception) { }
                }));
            }
        }

        /// <summary>
        /// Gives the lambda the concrete delegate type that BeginInvoke requires.
        /// </summary>
        private delegate void MyDelegate();

        #endregion Grid events

        #region Filters

        /// <summary>
        /// UpdateGoodsFilter
        /// </summary>
        private void UpdateGoodsFilter()
        {
            // Clearing first replaces whatever filter the tariff-code box had set.
            gridCustomsTariff.FilterDescriptors.Clear();
            // Only the outer spaces are trimmed, so " steel " matches rows whose Naimenovanje
            // contains "steel", while inner spaces are kept.
            FilterDescriptor filterDescriptor = new FilterDescriptor("Naimenovanje", FilterOperator.Contains, txtGoodsFilter.Text.Trim());
            CompositeFilterDescriptor compositeFilterDescriptor = new CompositeFilterDescriptor();
            compositeFilterDescriptor.FilterDescriptors.Add(filterDescriptor as IFilterDescriptor);
            // With one child, the And operator has no effect; the composite only wraps the single
            // descriptor.
            compositeFilterDescriptor.LogicalOperator = FilterCompositionLogicalOperator.And;
            gridCustomsTariff.FilterDescriptors.Add(compositeFilterDescriptor);
        }

        /// <summary>
        /// UpdateTariffCodeFilter
        /// </summary>
        private void UpdateTariffCodeFilter()
        {
            gridCustomsTariff.FilterDescriptors.Clear();
            // Every space is removed, not just the outer ones, so "84 71" keeps rows whose TB
            // starts with "8471".
            FilterDescriptor filterDescriptor = new FilterDescriptor("TB", FilterOperator.StartsWith, txtTBFilter.Text.Replace(" ", ""));
            CompositeFilterDescriptor compositeFilterDescriptor = new CompositeFilterDescriptor();
            compositeFilterDescriptor.FilterDescriptors.Add(filterDescriptor as IFilterDescriptor);
            compositeFilterDescriptor.LogicalOperator = FilterCompositionLogicalOperator.And;
            gridCustomsTariff.FilterDescriptors.Add(compositeFilterDescriptor);
        }

        /// <summary>
        /// txtTBFilter_TextChanged
        /// </summary>
        private void txtTBFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            // A box that is emptied or holds only spaces removes all filters, including one that
            // the goods box set.
            if (txtTBFilter.Text.Trim() == "")
            {
                gridCustomsTariff.FilterDescriptors.Clear();
            }
            else
                UpdateTariffCodeFilter();
        }

        /// <summary>
        /// txtGoodsFilter_TextChanged
        /// </summary>
        private void txtGoodsFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Emptying this box also removes a tariff-code filter, because the whole descriptor
            // list is cleared.
            if (txtGoodsFilter.Text.Trim() == "")
            {
                gridCustomsTariff.FilterDescriptors.Clear();
            }
            else
                UpdateGoodsFilter();
        }

        #endregion Filters
    }
}
