/*
 * Lets a view model carry a settable view name string.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Velvator.Shared
{
    public interface ITemplatedViewModel
    {
        string ViewName { get; set; }
    }
}
