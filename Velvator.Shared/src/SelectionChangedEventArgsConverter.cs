/*
 * Hands the bound command only the items newly added to the selection, not the full event
 * arguments.
 */
using System;
using GalaSoft.MvvmLight.Command;
using System.Windows.Controls;

namespace Velvator.Shared
{
    public class SelectionChangedEventArgsConverter : IEventArgsConverter
    {
        public object Convert(object value, object parameter)
        {
            var e = (SelectionChangedEventArgs) value;
            return e.AddedItems;
        }
    }

}
