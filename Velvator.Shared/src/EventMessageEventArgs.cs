/*
 * Event arguments pairing an event type name with an untyped parameter.
 */
using System;
using GalaSoft.MvvmLight.Messaging;

namespace Velvator.Shared
{
    public class EventMessageEventArgs : EventArgs
    {
        public string EventType { get; set; }
        public object Parameter { get; set; }
    }
}
