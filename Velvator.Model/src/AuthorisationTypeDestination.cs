using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of authorisation types at destination.
    /// </summary>
    [Serializable]
    public class AuthorisationTypeDestination
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
