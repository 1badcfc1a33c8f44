using Microsoft.Practices.Prism.Events;

namespace Velvator.Shared
{
    /// <summary>
    /// Enables ModuleViewModels and Services to publish/subscribe named events that are global in the
    /// VelvatorContainer scope. This event is specifically for exchanging progress status information
    /// on active message exchange processes.
    /// </summary>
    public class NCTSExchangeProgressEvent : CompositePresentationEvent<DataExchangeArgs>
    {
    }
}
