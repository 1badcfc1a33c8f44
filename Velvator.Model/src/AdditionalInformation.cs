using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of additional information codes.
    /// </summary>
    [Serializable]
    public class AdditionalInformation
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
