// Stand-in for the simple Telerik input controls used in the XAML (RadButton, RadComboBox,
// RadWatermarkTextBox, RadTreeView, RadMaskedNumericInput, RadDropDownButton), each the
// nearest WPF control with the members that the project reads.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadButton : Button
    {
    }

    public class RadComboBox : ComboBox
    {
    }

    /// <summary>
    /// A tree whose SelectedItem can be set (it selects that root item) and that raises
    /// SelectionChanged with the newly selected item in AddedItems.
    /// </summary>
    public class RadTreeView : TreeView
    {
        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectionChanged", RoutingStrategy.Bubble, typeof(SelectionChangedEventHandler), typeof(RadTreeView));

        public static new readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            "SelectedItem", typeof(object), typeof(RadTreeView),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemSet));

        public new object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public event SelectionChangedEventHandler SelectionChanged
        {
            add { AddHandler(SelectionChangedEvent, value); }
            remove { RemoveHandler(SelectionChangedEvent, value); }
        }

        protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            base.OnSelectedItemChanged(e);
            SetCurrentValue(SelectedItemProperty, e.NewValue);
            RaiseEvent(new SelectionChangedEventArgs(SelectionChangedEvent,
                e.OldValue == null ? new object[0] : new[] { e.OldValue },
                e.NewValue == null ? new object[0] : new[] { e.NewValue }));
        }

        private static void OnSelectedItemSet(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = ((RadTreeView)d).ItemContainerGenerator.ContainerFromItem(e.NewValue) as TreeViewItem;
            if (item != null)
            {
                item.IsSelected = true;
            }
        }
    }

    /// <summary>
    /// A plain TextBox with no mask and no numeric Value property, unlike Telerik's control, which
    /// has both.
    /// </summary>
    public class RadMaskedNumericInput : TextBox
    {
    }

    public class RadWatermarkTextBox : TextBox
    {
        /// <summary>
        /// WatermarkContent is only stored and nothing draws it. Telerik's control shows it while
        /// the box is empty.
        /// </summary>
        public static readonly DependencyProperty WatermarkContentProperty =
            DependencyProperty.Register("WatermarkContent", typeof(object), typeof(RadWatermarkTextBox));

        public object WatermarkContent
        {
            get { return GetValue(WatermarkContentProperty); }
            set { SetValue(WatermarkContentProperty, value); }
        }
    }

    /// <summary>A button that opens its DropDownContent in a popup below it.</summary>
    public class RadDropDownButton : Button
    {
        public static readonly DependencyProperty DropDownContentProperty =
            DependencyProperty.Register("DropDownContent", typeof(object), typeof(RadDropDownButton));

        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register("IsOpen", typeof(bool), typeof(RadDropDownButton),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsOpenChanged));

        private readonly Popup _popup;

        public RadDropDownButton()
        {
            _popup = new Popup { PlacementTarget = this, Placement = PlacementMode.Bottom, StaysOpen = false };
            _popup.Closed += (s, e) => IsOpen = false;
        }

        public object DropDownContent
        {
            get { return GetValue(DropDownContentProperty); }
            set { SetValue(DropDownContentProperty, value); }
        }

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        protected override void OnClick()
        {
            base.OnClick();
            IsOpen = !IsOpen;
        }

        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var button = (RadDropDownButton)d;
            if ((bool)e.NewValue)
            {
                button._popup.Child = button.DropDownContent as UIElement
                    ?? new ContentPresenter { Content = button.DropDownContent };
            }
            button._popup.IsOpen = (bool)e.NewValue;
        }
    }
}
