using System.Collections.Generic;
using Velvator.Shared;

namespace Velvator.Printing
{
    /// <summary>
    /// What one print hands to PrintView: the data sources and parameters that the renderer named
    /// by ReportName reads, and the file name shown for the report. Both dictionaries start empty,
    /// since the callers add to them straight away.
    /// </summary>
    public class PrintData : IPrintData
    {
        public PrintData()
        {
            DataSources = new Dictionary<string, object>();
            Parameters = new Dictionary<string, string>();
        }

        public IDictionary<string, object> DataSources { get; set; }

        public IDictionary<string, string> Parameters { get; set; }

        public string ReportName { get; set; }

        public string ReportFileName { get; set; }

        public bool CalculatePageCount { get; set; }
    }
}
