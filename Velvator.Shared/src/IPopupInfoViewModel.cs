/*
 * View model contract that raises ShowPopupInfo with PopupInfoEventArgs for subscribers.
 */
using System;
using System.ComponentModel.Composition;

namespace Velvator.Shared
{
    public interface IPopupInfoViewModel
    {
        event EventHandler<PopupInfoEventArgs> ShowPopupInfo;
    }
}
