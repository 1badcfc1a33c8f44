using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of incident codes.
    /// </summary>
    [Serializable]
    public class IncidentCode
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
