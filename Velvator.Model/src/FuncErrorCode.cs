using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of functional error codes.
    /// </summary>
    [Serializable]
    public class FuncErrorCode
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
