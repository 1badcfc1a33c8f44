using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of transport document types.
    /// </summary>
    [Serializable]
    public class TransportDocType
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
