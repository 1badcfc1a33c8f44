using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of methods of payment of transport charges.
    /// </summary>
    [Serializable]
    public class MethodOfPayment
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
