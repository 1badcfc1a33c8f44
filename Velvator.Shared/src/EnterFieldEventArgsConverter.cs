/*
 * Turns an event into a FieldInfoEventArgsConverted that carries only the field ID from the
 * command parameter; the event arguments themselves are ignored.
 */
using System;
using GalaSoft.MvvmLight.Command;
using System.Windows.Controls;

namespace Velvator.Shared
{
    public class EnterFieldEventArgsConverter : IEventArgsConverter
    {
        public object Convert(object value, object parameter)
        {
            var args = new FieldInfoEventArgsConverted
                       {
                           SenderFieldID = (string)parameter                      
                       };
            return args;
        }
    }
}
