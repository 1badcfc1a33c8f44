/*
 * Property bag with a document type and a list of integer status codes; no logic.
 */
using System.Collections.Generic;

namespace Velvator.Shared
{
    public class GuaranteeNavigationEventArgs
    {
        public string DocumentType
        {
            get;
            set;
        }

        public List<int> DocumentStatuses
        {
            get;
            set;
        }
    }
}
