/*
 * Binds a list of declaration summary rows, stored in DataSources under "declarationsList", to the
 * Declarations data set of the NCTS declarations list report.
 */
using Microsoft.Reporting.WinForms;
using System.Windows.Forms;
using System.Collections.Generic;
using Velvator.Model;

namespace Velvator.Printing
{
    public class NCTSDeclarationsListRenderer:BaseReportRenderer
    {
        public override string ReportPath
        {
            get { return @"Velvator.PrintModule.Reports.NCTS.NCTSDeclarationsList.rdlc"; }
        }

        public override void PopulateReportDataSources(ReportDataSourceCollection dataSources)
        {
            dataSources.Clear();

            // A null entry leaves the report with no data source bound after the Clear.
            var declarations = (List<vDeclaration>)DataSources["declarationsList"];

            if (declarations != null)
            {                
                dataSources.Add(new ReportDataSource("Declarations", new BindingSource { DataSource = declarations }));                
            }

        }
    }
}
