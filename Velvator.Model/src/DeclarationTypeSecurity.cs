using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of security types; the code is the number stored in Declaration.Security.
    /// </summary>
    [Serializable]
    public class DeclarationTypeSecurity
    {
        public int Code { get; set; }
        public string Descr { get; set; }
    }
}
