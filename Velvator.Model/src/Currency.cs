using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of currencies.
    /// </summary>
    [Serializable]
    public class Currency
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
