using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of commodity codes.
    /// </summary>
    [Serializable]
    public class CmmdCode
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
