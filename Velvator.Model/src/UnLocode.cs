using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of UN/LOCODE locations with their coordinates.
    /// </summary>
    [Serializable]
    public class UnLocode
    {
        public string Code { get; set; }
        public string Descr { get; set; }
        public string Coordinates { get; set; }
    }
}
