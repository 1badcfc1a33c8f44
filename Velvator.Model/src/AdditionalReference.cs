using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of additional reference types.
    /// </summary>
    [Serializable]
    public class AdditionalReference
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
