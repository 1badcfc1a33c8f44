using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Translation of a message field name for one language.
    /// </summary>
    [Serializable]
    public class DocField
    {
        public int FieldID { get; set; }
        public string DocID { get; set; }
        public string FieldName { get; set; }
        public string FieldDescr { get; set; }
        public string Language { get; set; }
    }
}
