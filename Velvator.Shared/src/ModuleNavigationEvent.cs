/*
 * Prism event whose payload is a bare string rather than a typed argument class.
 */
namespace Velvator.Shared
{
    public class ModuleNavigationEvent : Microsoft.Practices.Prism.Events.PubSubEvent<string>
    {

    }
}
