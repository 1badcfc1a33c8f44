using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of kinds of packages.
    /// </summary>
    [Serializable]
    public class PackageCode
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
