/*
 * Pairs a view's Guid identifier with its title string, both settable.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Velvator.Shared
{
    public interface IViewIdData
    {
        Guid ViewID { get; set; }

        string ViewTitle { get; set; }
    }
}
