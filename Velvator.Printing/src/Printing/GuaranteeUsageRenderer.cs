/*
 * Binds a list of guarantee usages to the GuaranteeUsage report. The list is read from the
 * renderer's DataSources under the same key, and because the report has no subreport, the
 * subreport hook does nothing.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using System.Windows.Forms;
using System.Windows;
using Velvator.Model;

namespace Velvator.Printing
{
    public class GuaranteeUsageRenderer : BaseReportRenderer
    {
        public override string ReportPath
        {
            get { return "Velvator.PrintModule.Reports.GMS.GuaranteeUsage.rdlc"; }
        }

        public override string SubreportPath
        {
            get { return ""; }
        }

        public override void PopulateReportDataSources(ReportDataSourceCollection dataSources)
        {
            dataSources.Clear();

            // A null value leaves the collection empty after the Clear, and a value of another
            // type makes the cast throw.
            var guaranteeUsages = (List<GuaranteeUsage>)DataSources["GuaranteeUsage"];

            if (guaranteeUsages != null)
            {
                dataSources.Add(new ReportDataSource("GuaranteeUsage", new BindingSource { DataSource = guaranteeUsages }));
                
            }
        }

        public override void PopulateSubreportDataSources(ReportDataSourceCollection dataSources)
        {
        }        

    }
}
