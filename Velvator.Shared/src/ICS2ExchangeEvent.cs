/*
 * Defines a payload class and the Prism event that carries it, so subscribers receive an
 * ICS2ExchangeArgs instance on each publish.
 */
namespace Velvator.Shared
{
    public class ICS2ExchangeArgs
    {
        public string EventCode { get; set; }
        public string EventName { get; set; }
        public string EventMessage { get; set; }
        public int MessageID { get; set; }
        public string MessageCode { get; set; }
        /// <summary>
        /// Typed as object, so subscribers must cast it to whatever the publisher supplied.
        /// </summary>
        public object Parameters { get; set; }
    }

    public class ICS2ExchangeEvent : Microsoft.Practices.Prism.Events.PubSubEvent<ICS2ExchangeArgs>
    {

    }
}
