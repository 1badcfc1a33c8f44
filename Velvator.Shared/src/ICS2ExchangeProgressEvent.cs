/*
 * Prism event with the same payload type as ICS2ExchangeEvent, but a separate event, so each has
 * its own subscribers.
 */
namespace Velvator.Shared
{
    public class ICS2ExchangeProgressEvent : Microsoft.Practices.Prism.Events.PubSubEvent<ICS2ExchangeArgs>
    {

    }
}
