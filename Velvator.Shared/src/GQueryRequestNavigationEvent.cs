using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;

namespace Velvator.Shared
{
    /// <summary>
    /// Selects which guarantee query requests the request list shows.
    /// </summary>
    public class GQueryRequestNavigationEvent : CompositePresentationEvent<GQueryRequestNavigationEventArgs>
    {
    }

    /// <summary>
    /// Filter of the guarantee query request list: statuses as strings.
    /// </summary>
    public class GQueryRequestNavigationEventArgs
    {
        public string DocumentType { get; set; }

        public List<string> DocumentStatuses { get; set; }
    }
}
