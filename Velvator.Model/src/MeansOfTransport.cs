using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of types of means of transport.
    /// </summary>
    [Serializable]
    public class MeansOfTransport
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
