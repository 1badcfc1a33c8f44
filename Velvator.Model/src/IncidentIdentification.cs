using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of incident identifications.
    /// </summary>
    [Serializable]
    public class IncidentIdentification
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
