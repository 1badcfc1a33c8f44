using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Manual entry of a document field: its title, description and the rule codes (comma list) that apply.
    /// </summary>
    [Serializable]
    public class DocManual
    {
        public int ManualID { get; set; }
        public string DocID { get; set; }
        public string FieldName { get; set; }
        public string FieldRules { get; set; }
        public string IsRequired { get; set; }
        public string FieldTitle { get; set; }
        public string Descr { get; set; }
    }
}
