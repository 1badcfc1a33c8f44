using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of declaration types at goods item level.
    /// </summary>
    [Serializable]
    public class DeclarationTypeItemLevel
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
