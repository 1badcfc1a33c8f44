using Microsoft.Practices.Prism.Events;

namespace Velvator.Shared
{
    /// <summary>
    /// Enables various Services and Viewmodels to exchange certificate selection data.
    /// </summary>
    public class CertificateSelectedEvent : CompositePresentationEvent<string>
    {
    }
}
