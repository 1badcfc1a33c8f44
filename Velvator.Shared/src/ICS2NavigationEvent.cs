/*
 * Prism event whose payload names a document type, a list of statuses and a selection title.
 */
using System.Collections.Generic;

namespace Velvator.Shared
{
    public class ICS2NavigationEvent: Microsoft.Practices.Prism.Events.PubSubEvent<ICS2NavigationEventArgs>
    { 
        
    }

    public class ICS2NavigationEventArgs
    {
        public string DocumentType { get; set; }
        /// <summary>
        /// Nothing here initialises this list, so it stays null unless the publisher sets it.
        /// </summary>
        public List<string> DocumentStatuses { get; set; }
        public string SelectionTitle { get; set; }
    }
}
