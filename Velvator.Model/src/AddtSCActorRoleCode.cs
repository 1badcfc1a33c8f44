using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Code list of roles of additional supply chain actors.
    /// </summary>
    [Serializable]
    public class AddtSCActorRoleCode
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
