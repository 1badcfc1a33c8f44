using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of additional declaration types.
    /// </summary>
    [Serializable]
    public class DeclarationTypeAdditional
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
