using Velvator.Model;
using Microsoft.Reporting.WinForms;
using System.Windows.Forms;

namespace Velvator.Printing
{
    /// <summary>
    /// Specifikacije data source-a i subreport data source-a za
    /// štampu ND045A konfirmacija
    /// </summary>
    public class ND045AConfirmationRenderer : BaseReportRenderer
    {
        public override string ReportPath
        {
            get { return "Velvator.PrintModule.Reports.NCTS.ND045AConfirmation.rdlc"; }
        }

        public override string SubreportPath
        {
            get { return ""; }
        }

        public override void PopulateReportDataSources(ReportDataSourceCollection dataSources)
        {
            dataSources.Clear();

            // The caller stores the confirmation under "ND045A"; the data source name "RS045C"
            // must match the data set in the rdlc. A single confirmation object is bound, so the
            // report sees one record.
            var confirmation = (ND045AConfirmation)DataSources["ND045A"];

            if (confirmation != null)
            {
                dataSources.Add(new ReportDataSource("RS045C", new BindingSource { DataSource = confirmation }));
            }
        }

        /// <summary>
        /// Empty because this report has no subreport.
        /// </summary>
        public override void PopulateSubreportDataSources(ReportDataSourceCollection dataSources)
        {
        }

    } 
}
