using Microsoft.Practices.Prism.Events;

namespace Velvator.Shared
{
    /// <summary>
    /// Selects which declarations the declaration lists show.
    /// </summary>
    public class DeclarationNavigationEvent : CompositePresentationEvent<DeclarationNavigationEventArgs>
    {
    }
}
