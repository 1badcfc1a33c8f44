using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Status of a declaration (StatusID as stored in Declaration.StatusID) with its description.
    /// </summary>
    [Serializable]
    public class DeclarationStatus
    {
        public string StatusID { get; set; }
        public string Descr { get; set; }
    }
}
