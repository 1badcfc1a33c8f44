/*
 * Payload for CreateEnsFromDeclarationEvent, carrying the declaration as one JSON string.
 */
namespace Velvator.Shared
{
    public class EnsDeclarationEventArgs
    {
        public string Json { get; set; }
    }
}
