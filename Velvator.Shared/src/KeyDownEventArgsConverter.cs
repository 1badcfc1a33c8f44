/*
 * Copies key, system key, down and repeat state from a KeyEventArgs into a KeyEventArgsConverted,
 * tagged with the field ID from the parameter.
 */
using System;
using GalaSoft.MvvmLight.Command;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velvator.Shared
{
    public class KeyDownEventArgsConverter : IEventArgsConverter
    {
        public object Convert(object value, object parameter)
        {
            // Other event argument types fail this cast.
            var ea = (KeyEventArgs)value;
            var args = new KeyEventArgsConverted()
            {
                Key = ea.Key,
                SystemKey = ea.SystemKey,
                IsDown = ea.IsDown,
                IsRepeat = ea.IsRepeat,
                SenderFieldID = (string)parameter
            };
            return args;
        }
    }
}
