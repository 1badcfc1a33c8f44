/*
 * Defines the shared option sets that IUIViewService takes: where a view is placed, how it is laid
 * out, and how it closes. ViewPosition and ViewClosingModeEnum hold single choices with explicit
 * values, while ViewLayout is a bit set whose aliases reuse existing bits.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Velvator.Shared
{
    /// <summary>
    /// No member is 0, so default(ViewPosition) matches no named position.
    /// </summary>
    public enum ViewPosition
    {
        Center = 1,
        RightLowerScreen = 4,
        Default = 9,
        /// <summary>
        /// An alias, so CenterScreen and Center compare equal and cannot be told apart.
        /// </summary>
        CenterScreen = Center,
        /// <summary>
        /// The members that follow count up from here: BottomStatic is 11, CenterOfOwner is 12, and
        /// so on, until Window is 25.
        /// </summary>
        BottomRight = 10,
        BottomStatic,
        CenterOfOwner,
        CenterOnParentView,
        CurrentScreen,
        MiddleCenterOnActiveWorkspace,
        MiddleRight,
        MiddleScreen,
        OwnerCenter,
        PrimaryScreen,
        RightCenter,
        RightPane,
        Screen,
        Some,
        TopStatic,
        Window
    }

    /// <summary>
    /// Flags, since some callers combine layouts (e.g. StretchHorizontal | StretchVertical); a
    /// combination matches no single layout in UIViewService. Names that mean the same layout
    /// share its value.
    /// </summary>
    [Flags]
    public enum ViewLayout
    {
        /// <summary>
        /// Custom, None and Default are all 0, so HasFlag(ViewLayout.Custom) is true for every
        /// value.
        /// </summary>
        Custom = 0,
        FullScreen = 1 << 0,
        FixedSize = 1 << 1,
        FixedSizeToContent = 1 << 2,
        FixedSizeTopmost = 1 << 3,
        ScreenHeight = 1 << 4,
        ScreenWidth = 1 << 5,
        NoTitleFixed = 1 << 6,
        FixedSizeOwned = 1 << 7,
        None = Custom,
        Default = Custom,
        Maximized = FullScreen,
        MaxScreen = FullScreen,
        Fixed = FixedSize,
        Center = 1 << 8,
        Centered = Center,
        Closable = 1 << 9,
        DialogModal = 1 << 10,
        DialogNoTitle = 1 << 11,
        Height100 = 1 << 12,
        List = 1 << 13,
        ModalDialogEditView = 1 << 14,
        Multiple = 1 << 15,
        NoHeader = 1 << 16,
        Normalized = 1 << 17,
        Position = 1 << 18,
        Restored = 1 << 19,
        ShellTab = 1 << 20,
        StretchBottomEdge = 1 << 21,
        StretchHorizontal = 1 << 22,
        StretchVertical = 1 << 23,
        Width100 = 1 << 24,
        WithClose = 1 << 25,
        WithOK = 1 << 26,
        WithSave = 1 << 27
    }

    public enum ViewClosingModeEnum
    {
        /// <summary>
        /// These values are not marked as flags, yet they overlap: OnLostFocus is 0x03, so
        /// (OnLostFocus &amp; Manual) != 0 is true. No member is 0x02.
        /// </summary>
        Manual = 0x01,
        OnLostFocus = 0x03,
        AlwaysClosable = 0x04,
        HideAlways = 0x08,
        Remove = 0x10
    }
}
