// Stand-in for the Telerik grid (RadGridView, its columns and event arguments), built on the
// WPF DataGrid. Items are the grid's collection view (current position follows selection),
// FilterDescriptors filter that view, and Export writes the shown rows as an HTML table.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Markup;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public partial class RadGridView : DataGrid
    {
        public static new readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectionChanged", RoutingStrategy.Bubble, typeof(EventHandler<SelectionChangeEventArgs>), typeof(RadGridView));

        private readonly FilterDescriptorCollection _filterDescriptors = new FilterDescriptorCollection();

        public RadGridView()
        {
            CanUserAddRows = false;
            CanUserDeleteRows = false;
            IsSynchronizedWithCurrentItem = true;
            _filterDescriptors.CollectionChanged += (s, e) => ApplyFilter();
            // DataGrid's own Delete and F2 (begin edit) bindings mark the key handled even when
            // they do nothing; mapped here to no command that lets the key go on, they reach the
            // grid's KeyDown handlers, as the views' triggers expect.
            InputBindings.Add(new KeyBinding(ApplicationCommands.NotACommand, Key.Delete, ModifierKeys.None));
            InputBindings.Add(new KeyBinding(ApplicationCommands.NotACommand, Key.F2, ModifierKeys.None));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.NotACommand, null, (s, e) =>
            {
                e.ContinueRouting = true;
                e.Handled = true;
            }));
        }

        public new event EventHandler<SelectionChangeEventArgs> SelectionChanged
        {
            add { AddHandler(SelectionChangedEvent, value); }
            remove { RemoveHandler(SelectionChangedEvent, value); }
        }

        public new event EventHandler<GridViewPreparingCellForEditEventArgs> PreparingCellForEdit;

        public event EventHandler<GridViewPreparingCellForEditEventArgs> PreparedCellForEdit;

        /// <summary>Filters on the grid's items; every descriptor must let an item through.</summary>
        public FilterDescriptorCollection FilterDescriptors
        {
            get { return _filterDescriptors; }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            RaiseEvent(new SelectionChangeEventArgs(SelectionChangedEvent, this, e.RemovedItems, e.AddedItems));
        }

        protected override void OnPreparingCellForEdit(DataGridPreparingCellForEditEventArgs e)
        {
            base.OnPreparingCellForEdit(e);
            var args = new GridViewPreparingCellForEditEventArgs(e.Column as GridViewColumn, e.EditingElement);
            PreparingCellForEdit?.Invoke(this, args);
            PreparedCellForEdit?.Invoke(this, args);
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            ApplyFilter();
        }

        private void ApplyFilter()
        {
            if (!Items.CanFilter)
            {
                return;
            }
            var descriptors = _filterDescriptors.ToList();
            Items.Filter = descriptors.Count == 0
                ? (Predicate<object>)null
                : item => descriptors.All(d => d.SatisfiesFilter(item));
        }
    }

    /// <summary>A grid column that the code can find by its x:Name.</summary>
    [RuntimeNameProperty("Name")]
    public class GridViewColumn : DataGridTextColumn
    {
        public string Name { get; set; }
    }

    /// <summary>A column showing the member named by DataMemberBinding; its path is the default header.</summary>
    public class GridViewDataColumn : GridViewColumn
    {
        public Binding DataMemberBinding
        {
            get { return Binding as Binding; }
            set
            {
                Binding = value;
                if (Header == null && value != null && value.Path != null)
                {
                    Header = value.Path.Path;
                }
            }
        }
    }

    public class SelectionChangeEventArgs : RoutedEventArgs
    {
        public SelectionChangeEventArgs(RoutedEvent routedEvent, object source, IList removedItems, IList addedItems)
            : base(routedEvent, source)
        {
            RemovedItems = removedItems;
            AddedItems = addedItems;
        }

        public IList AddedItems { get; private set; }

        public IList RemovedItems { get; private set; }
    }

    public class GridViewPreparingCellForEditEventArgs : EventArgs
    {
        public GridViewPreparingCellForEditEventArgs(GridViewColumn column, FrameworkElement editingElement)
        {
            Column = column;
            EditingElement = editingElement;
        }

        public GridViewColumn Column { get; private set; }

        public FrameworkElement EditingElement { get; private set; }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    /// <summary>Arguments of a row event: the row's element.</summary>
    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(FrameworkElement row)
        {
            Row = row;
        }

        public FrameworkElement Row { get; private set; }
    }
}
