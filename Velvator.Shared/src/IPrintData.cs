/*
 * Describes a print job: named data-source objects, name-keyed string parameters, the report's
 * name and file name, and a page-count switch.
 */
using System.Collections.Generic;

namespace Velvator.Shared
{
    public interface IPrintData
    {
        IDictionary<string, object> DataSources { get; set; }

        IDictionary<string, string> Parameters { get; set; }

        string ReportName { get; set; }

        string ReportFileName { get; set; }

        bool CalculatePageCount { get; set; }
    }
}
