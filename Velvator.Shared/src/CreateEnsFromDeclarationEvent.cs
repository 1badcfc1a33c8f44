/*
 * Prism event type whose subscribers receive an EnsDeclarationEventArgs payload whenever it is
 * published.
 */
namespace Velvator.Shared
{
    public class CreateEnsFromDeclarationEvent : Microsoft.Practices.Prism.Events.PubSubEvent<EnsDeclarationEventArgs>
    {
    }
}
