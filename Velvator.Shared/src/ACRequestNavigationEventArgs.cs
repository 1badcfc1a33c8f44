using System.Collections.Generic;

namespace Velvator.Shared
{
    /// <summary>
    /// Filter of the access code request list: statuses as strings.
    /// </summary>
    public class ACRequestNavigationEventArgs
    {
        public string DocumentType { get; set; }

        public List<string> DocumentStatuses { get; set; }
    }
}
