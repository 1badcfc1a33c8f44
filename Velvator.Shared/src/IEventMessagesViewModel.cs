/*
 * View model contract that publishes event messages to subscribers through EventMessage.
 */
using System;
using System.ComponentModel.Composition;

namespace Velvator.Shared
{
    public interface IEventMessagesViewModel
    {
        event EventHandler<EventMessageEventArgs> EventMessage;
    }
}
