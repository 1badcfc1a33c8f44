using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of authorisation types at departure.
    /// </summary>
    [Serializable]
    public class AuthorisationTypeDeparture
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
