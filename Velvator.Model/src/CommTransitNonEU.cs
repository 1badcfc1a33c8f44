using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of common transit countries outside the EU.
    /// </summary>
    [Serializable]
    public class CommTransitNonEU
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
