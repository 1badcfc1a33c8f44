using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Sensitive goods by tariff number; Code is the sensitive goods code (column SGCode).
    /// </summary>
    [Serializable]
    public class SensitiveGoods
    {
        public string Tariff { get; set; }
        public string Descr { get; set; }
        public int Code { get; set; }
    }
}
