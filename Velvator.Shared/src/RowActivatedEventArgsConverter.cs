/*
 * Unwraps a Telerik grid RowEventArgs so the bound command receives the activated row itself.
 */
using System;
using GalaSoft.MvvmLight.Command;
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Velvator.Shared
{
    public class RowActivatedEventArgsConverter : IEventArgsConverter
    {
        public object Convert(object value, object parameter)
        {
            var e = (RowEventArgs) value;
            return e.Row;
        }
    }
}
