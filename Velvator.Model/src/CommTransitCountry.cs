using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of common transit countries.
    /// </summary>
    [Serializable]
    public class CommTransitCountry
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
