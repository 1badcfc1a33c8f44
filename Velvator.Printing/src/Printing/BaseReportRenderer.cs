/*
 * Drives a LocalReport from a print payload. A renderer first receives the payload through
 * PrintData. RenderReport then points the report at an embedded report definition, lets the
 * subclass fill the main data sources and sets the parameters. When a subreport path is given, it
 * also hooks subreport processing. Subclasses override the path properties and the populate
 * methods; the base versions give no report path and add no data.
 */
using Velvator.Shared;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace Velvator.Printing
{
    public abstract class BaseReportRenderer
    {

        /// <summary>
        /// Write-only. It copies both dictionaries out of the payload, so it must be set with a
        /// non-null value before RenderReport, which reads Parameters.
        /// </summary>
        public IPrintData PrintData
        {
            set {
                DataSources = value.DataSources;
                Parameters = value.Parameters;
            }
        }

        public virtual string ReportPath
        {
            get { return ""; }
        }

        public virtual string SubreportPath
        {
            get { return ""; }
        }

        protected IDictionary<string, object> DataSources { get; set; }
        protected IDictionary<string, string> Parameters { get; set; }

        public void RenderReport(LocalReport report)
        {
            report.ReportEmbeddedResource = ReportPath;
            PopulateReportDataSources(report.DataSources);
            PopulateReportParameters(report);
            // An empty SubreportPath means no handler is attached, so no subreport gets its data
            // filled.
            if(SubreportPath!="")
                report.SubreportProcessing += CutomsReportSubreportEventHandler;

        }

        private void CutomsReportSubreportEventHandler(object sender, SubreportProcessingEventArgs e) 
        {
            PopulateSubreportDataSources(e.DataSources);
        }

        public virtual void PopulateReportDataSources(ReportDataSourceCollection dataSources)
        {
            
        }

        public virtual void PopulateSubreportDataSources(ReportDataSourceCollection dataSources)
        {

        }

        public virtual void PopulateReportParameters(LocalReport report)
        {
            foreach (var p in Parameters)
            {
                report.SetParameters(new ReportParameter(p.Key, p.Value));
            }
        }
    }
}
