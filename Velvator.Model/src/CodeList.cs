using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Row of the generic code list; CLType names the list the code belongs to.
    /// </summary>
    [Serializable]
    public class CodeList
    {
        public int CLID { get; set; }
        public string CLType { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
    }
}
