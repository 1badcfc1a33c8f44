using Microsoft.Practices.Prism.Events;

namespace Velvator.Shared
{
    /// <summary>
    /// Enables ModuleViewModels and Services to publish/subscribe when the state check of the client is performed
    /// </summary>
    public class ClientCheckerEvent : CompositePresentationEvent<string>
    {
    }
}
