using Microsoft.Practices.Prism.Events;

namespace Velvator.Shared
{
    /// <summary>
    /// Steps of the message exchange with the customs gateway (DataExchangeEventCodes).
    /// </summary>
    public class DataExchangeEvent : CompositePresentationEvent<DataExchangeArgs>
    {
    }

    /// <summary>
    /// One step of an exchange. Parameters is untyped: subscribers cast it to what the publisher
    /// put there for the given EventCode.
    /// </summary>
    public class DataExchangeArgs
    {
        public string EventCode { get; set; }
        public string EventName { get; set; }
        public string EventMessage { get; set; }
        public int MessageID { get; set; }
        public string MessageCode { get; set; }
        public object Parameters { get; set; }
    }
}
