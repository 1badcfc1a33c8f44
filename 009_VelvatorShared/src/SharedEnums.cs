using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Velvator.Shared
{
    /// <summary>
    /// Values are explicit and not contiguous, so stored or compared numbers must keep them.
    /// </summary>
    public enum ViewPosition
    {
        Center = 1,
        RightLowerScreen = 4,
        Default = 9
    }

    public enum ViewLayout
    {
        Custom,
        FullScreen,
        FixedSize,
        FixedSizeToContent,
        FixedSizeTopmost,
        ScreenHeight,
        ScreenWidth,
        NoTitleFixed,
        FixedSizeOwned
    }

    public enum ViewClosingModeEnum
    {
        /// <summary>
        /// OnLostFocus has the Manual bit set too, so flag tests for Manual also match it.
        /// </summary>
        Manual = 0x01,
        OnLostFocus = 0x03
    }
}
