/*
 * Code-behind for a WPF user control with Telerik grids. It scrolls each grid's selected row into
 * view, keeps the package grid's KindColumn editor in upper case, and focuses txtCountryDispatch
 * when the control loads or becomes visible. Its work is queued on the dispatcher, so it runs
 * after the triggering event has been handled.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Threading;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.TreeListView;


namespace Velvator.Views
{
	public partial class TDItemsView : UserControl
	{
		public TDItemsView()
		{
			InitializeComponent();
		}

		#region grid events

		private void gridPrefRefs_SelectionChanged(object sender, SelectionChangeEventArgs e)
		{
			if (gridPrefRefs.SelectedItem != null)
			{
				// Queued so the grid can finish handling the selection first. Selection is checked
				// again because it may be cleared before the queued call runs.
				gridPrefRefs.Dispatcher.BeginInvoke(new MyDelegate(delegate
				{
					gridPrefRefs.UpdateLayout();
					if (gridPrefRefs.SelectedItem != null)
						gridPrefRefs.ScrollIntoView(gridPrefRefs.SelectedItem);
				}));
			}
		}

		private void gridDocuments_SelectionChanged(object sender, SelectionChangeEventArgs e)
		{
			if (gridDocuments.SelectedItem != null)
			{
				gridDocuments.Dispatcher.BeginInvoke(new MyDelegate(delegate
				{
					gridDocuments.UpdateLayout();
					if (gridDocuments.SelectedItem != null)
						gridDocuments.ScrollIntoView(gridDocuments.SelectedItem);
				}));
			}
		}

		private void gridPackages_PreparedCellForEdit(object sender, GridViewPreparingCellForEditEventArgs e)
		{
			// The editor is cast to TextBox, which throws for any other editor type. Existing text
			// is upper-cased and the caret moved to the end, because CharacterCasing only affects
			// newly typed characters.
			if (e.Column.Name == "KindColumn")
			{
				((TextBox)e.EditingElement).Text = ((TextBox)e.EditingElement).Text.ToUpper();
				((TextBox)e.EditingElement).CharacterCasing = CharacterCasing.Upper;
				((TextBox)e.EditingElement).CaretIndex = ((TextBox)e.EditingElement).Text.Length;
			}
		}

		private void gridPackages_PreparingCellForEdit(object sender, GridViewPreparingCellForEditEventArgs e)
		{
			if (e.Column.Name == "KindColumn")
			{
				((TextBox)e.EditingElement).CharacterCasing = CharacterCasing.Upper;
			}
		}

		#endregion

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			if (DesignerProperties.GetIsInDesignMode(this)) return;

			// Loaded priority delays the focus call until layout is complete.
			DispatcherHelper.UIDispatcher.BeginInvoke(new ThreadStart(() =>
			{
				txtCountryDispatch.Focus();
			}), System.Windows.Threading.DispatcherPriority.Loaded);
		}

		private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (DesignerProperties.GetIsInDesignMode(this)) return;

			if (e.NewValue != null && (bool)e.NewValue)
			{
				DispatcherHelper.UIDispatcher.BeginInvoke(new ThreadStart(() =>
				{
					txtCountryDispatch.Focus();
				}), System.Windows.Threading.DispatcherPriority.Loaded);
			}
		}

		/// <summary>
		/// Gives the anonymous methods a concrete delegate type, which Dispatcher.BeginInvoke
		/// requires.
		/// </summary>
		delegate void MyDelegate();
	}
}
