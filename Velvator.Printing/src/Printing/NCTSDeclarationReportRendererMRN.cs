/*
 * Supplies the MRN declaration print with its data: the declaration goes to the main report, and a
 * flattened list of its consignment items goes to the shared items subreport. Both populate
 * methods read the same declaration from DataSources under "declaration". The subreport method
 * first writes transport and consignee/consignor values onto each item, so the subreport can show
 * them from that one list. Report parameters are handed to the LocalReport one pair at a time.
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
    /// štampu MRN deklaracija
    /// </summary>
    public class NCTSDeclarationReportRendererMRN : BaseReportRenderer
    {
        public override string ReportPath
        {
            get { return "Velvator.PrintModule.Reports.NCTS.NCTSDeclarationMRN.rdlc"; }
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
            // Clearing first means only the item list added below stays bound to the subreport,
            // and with a null declaration nothing is bound.
            dataSources.Clear();

            var declaration = (Declaration)DataSources["declaration"];

            if (declaration != null)
            {
                
                // Items are ordered by DeclGoodsItemNo within each house consignment, not across
                // them: consignment A with items 2 and 1, followed by consignment B with item 1,
                // gives A1, A2, B1.
                List<DeclConsignmentItem> consignmentItems = declaration.DeclHouseConsignments.SelectMany(hc => hc.DeclConsignmentItems.OrderBy(i => i.DeclGoodsItemNo)).ToList();

                // Declaration-level transport data is copied onto every item because the subreport
                // receives only the item list.
                consignmentItems.ForEach(i => i.TransportActiveBorder = declaration.TransportActiveBorder);
                consignmentItems.ForEach(i => i.TransportDeparture = declaration.TransportDeparture);

                //Za svaku stavku u HouseConsignment-u, popunjava inforamciju o klijentima
                foreach (DeclHouseConsignment hcons in declaration.DeclHouseConsignments)
                {
                    foreach (var ciItem in hcons.DeclConsignmentItems)
                    {
                         // The loop writes to the same item objects already collected in
                         // consignmentItems, so the list bound below carries these values.
                         ciItem.HCConsigneeID = hcons.ConsigneeID;
                                  ciItem.HCConsigneeName = hcons.ConsigneeName;
                                  // Each string starts with the post code and adds every further
                                  // part behind a slash only when that part is non-empty: post
                                  // code 21000, city Novi Sad and country RS give 21000/Novi
                                  // Sad/RS, while an empty city gives 21000/RS. The address
                                  // variant puts the street before the country.
                                  ciItem.HCConsigneeCityCountry = hcons.ConsigneePostCode + (string.IsNullOrEmpty(hcons.ConsigneeCity) ? "" : "/" + hcons.ConsigneeCity) + (string.IsNullOrEmpty( hcons.ConsigneeCountry)? "": "/" + hcons.ConsigneeCountry );
                                  ciItem.HCConsigneeAddress = hcons.ConsigneePostCode + (string.IsNullOrEmpty(hcons.ConsigneeCity) ? "" : "/" + hcons.ConsigneeCity) + (string.IsNullOrEmpty(hcons.ConsigneeStreet) ? "" : "/" + hcons.ConsigneeStreet) + (string.IsNullOrEmpty(hcons.ConsigneeCountry) ? "" : "/" + hcons.ConsigneeCountry);

                                  ciItem.HCConsignorID = hcons.ConsignorID;
                                  ciItem.HCConsignorName = hcons.ConsignorName;
                                  ciItem.HCConsignorCityCountry = hcons.ConsignorPostCode + (string.IsNullOrEmpty(hcons.ConsignorCity) ? "" : "/" + hcons.ConsignorCity) + (string.IsNullOrEmpty(hcons.ConsignorCountry) ? "" : "/" + hcons.ConsignorCountry);
                                  ciItem.HCConsignorAddress = hcons.ConsignorPostCode + (string.IsNullOrEmpty(hcons.ConsignorCity) ? "" : "/" + hcons.ConsignorCity) + ( string.IsNullOrEmpty(hcons.ConsignorStreet) ? "": "/" + hcons.ConsignorStreet)+ (string.IsNullOrEmpty(hcons.ConsignorCountry) ? "" : "/" + hcons.ConsignorCountry);                        
                    }
                }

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
