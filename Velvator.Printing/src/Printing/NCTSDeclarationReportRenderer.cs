/*
 * Defines the renderers for the transit declaration prints, each tied to one embedded report
 * definition. Each renderer clears the report's data source collection and takes its object out of
 * the shared DataSources dictionary by a fixed key. It then wraps that object in a BindingSource
 * and adds it under the dataset name the report definition expects. Only
 * NCTSDeclarationReportRenderer names a subreport. Its subreport handler flattens the
 * declaration's consignment items and stamps each one with declaration-level transport data and
 * its house consignment's party details before binding them.
 */
using Velvator.Shared;
using Velvator.Model;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace Velvator.Printing
{
    /// <summary>
    /// Binds the declaration as a single object to the single simple layout, and sets parameters
    /// the same way the base class does.
    /// </summary>
    public class NCTSDeclarationSingleSimpleReportRenderer: BaseReportRenderer
    {
        public override string ReportPath
        {
            get { return "Velvator.PrintModule.Reports.NCTS.NCTSDeclarationSingleSimple.rdlc"; }
        }

        public override string SubreportPath
        {
            get { return ""; }
        }

        public override void PopulateReportDataSources(ReportDataSourceCollection dataSources)
        {
            //Source datasources
            dataSources.Clear();
            // The key must be present in the dictionary; the null check only covers a stored null,
            // in which case the report gets no Declaration dataset.
            Declaration decl = (Declaration)DataSources["declaration"];
            if (decl != null)
            {
                // BindingSource wraps the object so the report can read its properties as one row;
                // the name given to ReportDataSource has to match the dataset name inside the
                // report definition.
                var dataItem = new BindingSource() { DataSource = decl };
                dataSources.Add(new ReportDataSource("Declaration", dataItem));
            }

        }

        public override void PopulateSubreportDataSources(ReportDataSourceCollection dataSources)
        {
            
            
            
        }

        /// <summary>
        /// Requires Parameters to have been set through PrintData; each entry becomes one
        /// single-valued report parameter, set by its own call.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            foreach (var p in Parameters)
            {
                report.SetParameters(new ReportParameter(p.Key, p.Value));
            }
        }

    }




    /// <summary>
    /// Prints costs per consignment item. Unlike the declaration renderers, it binds a list under
    /// "ConsignmentItems" and keeps the base parameter handling.
    /// </summary>
    public class NCTSDeclarationCostsRenderer : BaseReportRenderer
    {
        public override string ReportPath
        {
            get { return "Velvator.PrintModule.Reports.NCTS.NCTSDeclarationCosts.rdlc"; }
        }

        public override string SubreportPath
        {
            get { return ""; }
        }

        public override void PopulateReportDataSources(ReportDataSourceCollection dataSources)
        {
            //Source datasources
            dataSources.Clear();
            // The stored value must be a List<DeclConsignmentItem> or null; any other type makes
            // the cast throw InvalidCastException.
            List<DeclConsignmentItem> consignmentItems = (List<DeclConsignmentItem>)DataSources["consignmentItems"];
            if (consignmentItems != null)
            {
                var cItemsDataItem = new BindingSource() { DataSource = consignmentItems };
                dataSources.Add(new ReportDataSource("ConsignmentItems", cItemsDataItem));
            }
        }

        public override void PopulateSubreportDataSources(ReportDataSourceCollection dataSources)
        {

        }

    }



    /// <summary>
    /// Binds the previous-document list; here the dictionary key and the dataset name are the same
    /// string.
    /// </summary>
    public class NCTSDeclarationPrevRefsReportRenderer : BaseReportRenderer
    {
        public override string ReportPath
        {
            get { return "Velvator.PrintModule.Reports.NCTS.NCTSDeclarationPrevRefs.rdlc"; }
        }

        public override string SubreportPath
        {
            get { return ""; }
        }

        public override void PopulateReportDataSources(ReportDataSourceCollection dataSources)
        {
            //Source datasources
            dataSources.Clear();
            List<DeclCIPrevDocument> prevdocuments = (List<DeclCIPrevDocument>)DataSources["DeclCIPrevDocuments"];
            if (prevdocuments != null)
            {
                var cItemsDataItem = new BindingSource() { DataSource = prevdocuments };
                dataSources.Add(new ReportDataSource("DeclCIPrevDocuments", cItemsDataItem));
            }
        }

        public override void PopulateSubreportDataSources(ReportDataSourceCollection dataSources)
        {



        }

        public override void PopulateReportParameters(LocalReport report)
        {
            foreach (var p in Parameters)
            {
                report.SetParameters(new ReportParameter(p.Key, p.Value));
            }
        }

    }




    /// <summary>
    /// Binds the supporting-document list, again using one string as both the dictionary key and
    /// the dataset name.
    /// </summary>
    public class NCTSDeclarationDocumentsReportRenderer : BaseReportRenderer
    {
        public override string ReportPath
        {
            get { return "Velvator.PrintModule.Reports.NCTS.NCTSDeclarationDocuments.rdlc"; }
        }

        public override string SubreportPath
        {
            get { return ""; }
        }

        public override void PopulateReportDataSources(ReportDataSourceCollection dataSources)
        {
            //Source datasources
            dataSources.Clear();
            List<DeclCISupportingDocument> cisupportdocuments = (List<DeclCISupportingDocument>)DataSources["DeclCISupportingDocuments"];
            if (cisupportdocuments != null)
            {
                var cItemsDataItem = new BindingSource() { DataSource = cisupportdocuments };
                dataSources.Add(new ReportDataSource("DeclCISupportingDocuments", cItemsDataItem));
            }
        }

        public override void PopulateSubreportDataSources(ReportDataSourceCollection dataSources)
        {



        }

        public override void PopulateReportParameters(LocalReport report)
        {
            foreach (var p in Parameters)
            {
                report.SetParameters(new ReportParameter(p.Key, p.Value));
            }
        }

    }


    /// <summary>
    /// Same binding as the single simple renderer, but for the full single layout.
    /// </summary>
    public class NCTSDeclarationSingleReportRenderer : BaseReportRenderer
    {
        public override string ReportPath
        {
            get { return "Velvator.PrintModule.Reports.NCTS.NCTSDeclarationSingle.rdlc"; }
        }

        public override string SubreportPath
        {
            get { return ""; }
        }

        public override void PopulateReportDataSources(ReportDataSourceCollection dataSources)
        {
            //Source datasources
            dataSources.Clear();
            Declaration decl = (Declaration)DataSources["declaration"];
            if (decl != null)
            {
                var dataItem = new BindingSource() { DataSource = decl };
                dataSources.Add(new ReportDataSource("Declaration", dataItem));
            }

        }

        public override void PopulateSubreportDataSources(ReportDataSourceCollection dataSources)
        {



        }

        public override void PopulateReportParameters(LocalReport report)
        {
            foreach (var p in Parameters)
            {
                report.SetParameters(new ReportParameter(p.Key, p.Value));
            }
        }

    }





    /// <summary>
    /// Main declaration print: the declaration feeds the main report, and its consignment items
    /// feed the items subreport.
    /// </summary>
    public class NCTSDeclarationReportRenderer: BaseReportRenderer
    {
        public override string ReportPath
        {
            get { return "Velvator.PrintModule.Reports.NCTS.NCTSDeclaration.rdlc"; }
        }

        public override string SubreportPath
        {
            get { return "Velvator.PrintModule.Reports.NCTS.NCTSDeclarationItems.rdlc"; }
        }

        public override void PopulateReportDataSources(ReportDataSourceCollection dataSources)
        {
            //Source datasources
            dataSources.Clear();
            Declaration decl=(Declaration)DataSources["declaration"];
            if (decl != null)
            {
                var dataItem = new BindingSource() { DataSource = decl };
                dataSources.Add(new ReportDataSource("Declaration", dataItem));
            }
        }

        public override void PopulateSubreportDataSources(ReportDataSourceCollection dataSources)
        {
            // The handler can run once per subreport instance, so the collection is cleared before
            // ConsignmentItems is added again.
            dataSources.Clear();
            Declaration declaration = (Declaration)DataSources["declaration"];
            if (declaration != null)
            {
                // Items are sorted by DeclGoodsItemNo only within each house consignment, while
                // the consignments keep their own order. For example, items 2,1 in the first
                // consignment and 1 in the second give 1,2,1.
                List<DeclConsignmentItem> consignmentItems = declaration.DeclHouseConsignments
                    .SelectMany(hc => hc.DeclConsignmentItems.OrderBy(i => i.DeclGoodsItemNo)).ToList();
                // Every item gets the declaration's transport values so the subreport can show
                // them on each row.
                consignmentItems.ForEach(i => i.TransportActiveBorder = declaration.TransportActiveBorder);
                consignmentItems.ForEach(i => i.TransportDeparture = declaration.TransportDeparture);
                // Walks the consignments again because each item needs the parties of the house
                // consignment it came from, which the flattened list does not record.
                foreach (var hc in declaration.DeclHouseConsignments) {
                    foreach (var i in hc.DeclConsignmentItems)
                    {
                        i.HCConsigneeID = hc.ConsigneeID;
                        i.HCConsigneeName = hc.ConsigneeName;
                        // The post code always comes first with no separator, and city and country
                        // are appended with a leading slash only when non-empty. Post code "100",
                        // city "A" and an empty country give "100/A"; a null post code
                        // concatenates as empty, giving "/A".
                        i.HCConsigneeCityCountry = hc.ConsigneePostCode +
                            (string.IsNullOrEmpty(hc.ConsigneeCity) ? "" : "/" + hc.ConsigneeCity) +
                            (string.IsNullOrEmpty(hc.ConsigneeCountry) ? "" : "/" + hc.ConsigneeCountry);
                        // Same pattern with the street between city and country: "100", "A", "B",
                        // "C" give "100/A/B/C", and an empty city gives "100/B/C".
                        i.HCConsigneeAddress = hc.ConsigneePostCode +
                            (string.IsNullOrEmpty(hc.ConsigneeCity) ? "" : "/" + hc.ConsigneeCity) +
                            (string.IsNullOrEmpty(hc.ConsigneeStreet) ? "" : "/" + hc.ConsigneeStreet) +
                            (string.IsNullOrEmpty(hc.ConsigneeCountry) ? "" : "/" + hc.ConsigneeCountry);

                        i.HCConsignorID = hc.ConsignorID;
                        i.HCConsignorName = hc.ConsignorName;
                        // The consignor fields mirror the consignee ones and are built from the
                        // consignor values of the same house consignment.
                        i.HCConsignorCityCountry = hc.ConsignorPostCode +
                            (string.IsNullOrEmpty(hc.ConsignorCity) ? "" : "/" + hc.ConsignorCity) +
                            (string.IsNullOrEmpty(hc.ConsignorCountry) ? "" : "/" + hc.ConsignorCountry);
                        i.HCConsignorAddress = hc.ConsignorPostCode +
                          (string.IsNullOrEmpty(hc.ConsignorCity) ? "" : "/" + hc.ConsignorCity) +
                          (string.IsNullOrEmpty(hc.ConsignorStreet) ? "" : "/" + hc.ConsignorStreet) +
                          (string.IsNullOrEmpty(hc.ConsignorCountry) ? "" : "/" + hc.ConsignorCountry);
                    }



                }


                // The list is bound even when empty, and an empty list gives the subreport no
                // rows.
                var cItemsDataItem = new BindingSource() { DataSource = consignmentItems };
                dataSources.Add(new ReportDataSource("ConsignmentItems", cItemsDataItem));

                

            }
            
        }


        public override void PopulateReportParameters(LocalReport report)
        {
            foreach (var p in Parameters)
            {
                report.SetParameters(new ReportParameter(p.Key, p.Value));
            }
        }
    }
}
