/*
 * Exposes a parameterless-style EndEdit event, with the plain EventHandler signature, to
 * subscribers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Velvator.Shared
{
    public interface IViewEditManagementViewModel
    {
        event EventHandler EndEdit;
    }
}
