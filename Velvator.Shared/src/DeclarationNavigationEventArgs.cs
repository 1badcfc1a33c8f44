/*
 * Property bag with a document type, a list of status strings and a selection title; it has no
 * logic.
 */
using System.Collections.Generic;

namespace Velvator.Shared
{
    public class DeclarationNavigationEventArgs            
    {
        public string DocumentType
        {
            get;
            set;
        }

        public List<string> DocumentStatuses
        {
            get;
            set;
        }

        public string SelectionTitle
        {
            get;
            set;
        }
    }
}
