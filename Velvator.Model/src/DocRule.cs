using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Rule or condition of the message specification with its translated description.
    /// </summary>
    [Serializable]
    public class DocRule
    {
        public string RuleCode { get; set; }
        public string RuleDomain { get; set; }
        public string RuleDescrOrig { get; set; }
        public string RuleDescr { get; set; }
    }
}
