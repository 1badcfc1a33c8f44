using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of qualifiers of the identification of a location.
    /// </summary>
    [Serializable]
    public class QualifierOfTheIdentification
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
