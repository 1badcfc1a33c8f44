using Microsoft.Practices.Prism.Events;

namespace Velvator.Shared
{
    /// <summary>
    /// Navigation Event Publish/Subscribe event to support the Module loading process
    /// </summary>
    public class ACRequestNavigationEvent : CompositePresentationEvent<ACRequestNavigationEventArgs>
    {
    }
}
