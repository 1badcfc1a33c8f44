using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of measurement units.
    /// </summary>
    [Serializable]
    public class MeasurementUnit
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
