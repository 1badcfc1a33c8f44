using Microsoft.Practices.Prism.Events;

namespace Velvator.Shared
{
    /// <summary>
    /// Published when the start-up work ends: "COMPLETED", or the message of the error that
    /// stopped it.
    /// </summary>
    public class AppInitializedEvent : PubSubEvent<string>
    {
    }
}
