/*
 * Supplies the plain NCTS declaration print with its data: the declaration goes to the main
 * report, and the items of its first house consignment go to the shared items subreport. Both
 * methods read the declaration from DataSources under "declaration", and parameters are set one
 * pair at a time.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Reporting.WinForms;
using System.Windows.Forms;
using System.Windows;
using Velvator.Model;

namespace Velvator.Printing
{
    /// <summary>
    /// Specifikacije data source-a i subreport data source-a za
    /// štampu običnih deklaracija
    /// </summary>
    public class NCTSDeclarationSimpleReportRenderer : BaseReportRenderer
    {
        public override string ReportPath
        {
            get { return "Velvator.PrintModule.Reports.NCTS.NCTSDeclarationSimple.rdlc"; }
        }

        public override string SubreportPath
        {
            get { return "Velvator.PrintModule.Reports.NCTS.NCTSDeclarationItems.rdlc"; }
        }

        public override void PopulateReportDataSources(ReportDataSourceCollection dataSources)
        {
            dataSources.Clear();

            var declaration = (Declaration)DataSources["declaration"];

            if (declaration != null)
            {             
                dataSources.Add(new ReportDataSource("Declaration", new BindingSource { DataSource = declaration }));                
            }

        }

        public override void PopulateSubreportDataSources(ReportDataSourceCollection dataSources)
        {
            dataSources.Clear();

            var declaration = (Declaration)DataSources["declaration"];

            // Only the first house consignment's items are used, in their stored order with no
            // sorting. If the declaration has no house consignments, FirstOrDefault yields null
            // and reading DeclConsignmentItems throws NullReferenceException.
            if (declaration != null)
            {
                //prvo House Consignment je obavezan
                List<DeclConsignmentItem> consignmentItems = declaration.DeclHouseConsignments.FirstOrDefault().DeclConsignmentItems.ToList();       
                dataSources.Add(new ReportDataSource("ConsignmentItems", new BindingSource { DataSource = consignmentItems }));
            }
        }

    
        
        /// <summary>
        /// Report params su zasebni za svaku vrstu deklaracija
        /// </summary>     
        public override void PopulateReportParameters(LocalReport report)
        {
            // Each key/value pair is sent as its own single-value ReportParameter.
            foreach (KeyValuePair<string, string> param in Parameters)
            {
                report.SetParameters(new ReportParameter(param.Key, param.Value));
            }
        }        
    } 
}
