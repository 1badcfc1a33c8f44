using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of location types.
    /// </summary>
    [Serializable]
    public class LocationType
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
