using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of customs office roles, the target of COCORole.CORole.
    /// </summary>
    [Serializable]
    public class CORole
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
