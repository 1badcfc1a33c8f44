/*
 * View model hook that returns whether its owner may close now.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velvator.Shared
{
    public interface IClosingHandlerViewModel
    {
        bool CanClose();
    }
}
