using Microsoft.Practices.Prism.Events;

namespace Velvator.Shared
{
    /// <summary>
    /// Selects which guarantees the guarantee list shows.
    /// </summary>
    public class GuaranteeNavigationEvent : CompositePresentationEvent<GuaranteeNavigationEventArgs>
    {
    }
}
