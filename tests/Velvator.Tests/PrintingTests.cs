/*
 * Checks that the report renderers, found by name in ReportRenderersCatalog, bind the right data
 * to a LocalReport. They also check that every data source name matches a data set in the RDLC
 * definition embedded in Velvator.Printing. The renderer is given PrintData and then a
 * LocalReport; RenderReport sets the embedded report and the main data source.
 * PopulateSubreportDataSources fills a separate collection for the subreport. Each data set name
 * is read from the report XML itself, so a renamed data set in either the code or the RDLC fails
 * here.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Reporting.WinForms;
using Velvator.Model;
using Velvator.Printing;
using Xunit;

namespace Velvator.Tests
{
    public class PrintingTests
    {
        /// <summary>
        /// Data set elements are looked up in the 2008 RDL namespace; a report in another namespace
        /// would yield no names.
        /// </summary>
        private static readonly XNamespace Rdl = "http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition";

        /// <summary>
        /// The data set names of a report that Velvator.Printing ships under the renderer's name.
        /// </summary>
        private static List<string> DataSetNames(string reportPath)
        {
            // Resources are read from the assembly that holds PrintData; a path that is not
            // embedded there returns a null stream, which the assertion reports by name.
            using (var stream = typeof(PrintData).Assembly.GetManifestResourceStream(reportPath))
            {
                Assert.True(stream != null, reportPath + " is not in Velvator.Printing");
                return XDocument.Load(stream).Descendants(Rdl + "DataSet").Select(d => (string)d.Attribute("Name")).ToList();
            }
        }

        private static object BoundData(ReportDataSource source)
        {
            // Renderers wrap their data in a BindingSource, so the bound object is that source's
            // DataSource; any other wrapper makes this cast throw.
            return ((BindingSource)source.Value).DataSource;
        }

        [Fact]
        public void DeclarationRendererFillsItsReportAndItemsSubreportFromTheDeclaration()
        {
            var first = new DeclHouseConsignment { ConsigneePostCode = "11000", ConsigneeCity = "Beograd", ConsigneeCountry = "RS" };
            first.DeclConsignmentItems.Add(new DeclConsignmentItem { DeclGoodsItemNo = 2 });
            first.DeclConsignmentItems.Add(new DeclConsignmentItem { DeclGoodsItemNo = 1 });
            var second = new DeclHouseConsignment { ConsigneeCity = "Niš" };
            second.DeclConsignmentItems.Add(new DeclConsignmentItem { DeclGoodsItemNo = 3 });
            var declaration = new Declaration { LRN = "24RS0001" };
            declaration.DeclHouseConsignments.Add(first);
            declaration.DeclHouseConsignments.Add(second);

            var printData = new PrintData { ReportName = "Declaration" };
            printData.DataSources.Add("declaration", declaration);
            printData.Parameters.Add("pageCount", "2");
            // The renderer is chosen by report name, and it reads only the data sources and
            // parameters given in PrintData.
            BaseReportRenderer renderer = ReportRenderersCatalog.Current.GetRenderer(printData.ReportName);
            renderer.PrintData = printData;
            var report = new LocalReport();
            renderer.RenderReport(report);

            // The report is set as an embedded resource name, not a file path.
            Assert.Equal("Velvator.PrintModule.Reports.NCTS.NCTSDeclaration.rdlc", report.ReportEmbeddedResource);
            ReportDataSource main = Assert.Single(report.DataSources);
            Assert.Same(declaration, BoundData(main));
            Assert.Contains(main.Name, DataSetNames(renderer.ReportPath));

            // The subreport gets the items of all house consignments, each consignment's items in
            // goods item order, with the consignee of their house consignment.
            var subreportSources = new LocalReport().DataSources;
            renderer.PopulateSubreportDataSources(subreportSources);
            ReportDataSource items = Assert.Single(subreportSources);
            Assert.Contains(items.Name, DataSetNames(renderer.SubreportPath));
            var consignmentItems = (List<DeclConsignmentItem>)BoundData(items);
            // Items are ordered within each consignment and kept in consignment order: the first
            // consignment's 2 and 1 become 1, 2, followed by the second's 3.
            Assert.Equal(new int?[] { 1, 2, 3 }, consignmentItems.Select(i => i.DeclGoodsItemNo).ToArray());
            // Built as postcode/city/country. The second consignment has no postcode or country,
            // so its item reads "/Niš", with no trailing separator.
            Assert.Equal("11000/Beograd/RS", consignmentItems[0].HCConsigneeCityCountry);
            Assert.Equal("/Niš", consignmentItems[2].HCConsigneeCityCountry);
        }

        [Fact]
        public void ND045AConfirmationStoredAsTheDeclarationListDoesReachesItsReportDataSet()
        {
            var confirmation = new ND045AConfirmation { MRN = "24RS000000000001A1" };
            var printData = new PrintData { ReportName = "ND045AConfirmation" };
            // The key under which TDeclarationListVM.PrintND045AConfirmation stores the record.
            printData.DataSources.Add("ND045A", confirmation);
            BaseReportRenderer renderer = ReportRenderersCatalog.Current.GetRenderer(printData.ReportName);
            renderer.PrintData = printData;
            var report = new LocalReport();
            renderer.RenderReport(report);

            ReportDataSource source = Assert.Single(report.DataSources);
            Assert.Same(confirmation, BoundData(source));
            // The report defines exactly one data set, and it must be the name the renderer binds.
            Assert.Equal(new[] { source.Name }, DataSetNames(renderer.ReportPath));
        }

        [Fact]
        public void EveryReportOfTheCatalogShipsWithItsSubreport()
        {
            var names = new[]
            {
                "Declaration", "DeclarationMRN", "DeclarationSingle", "DeclarationSimple", "DeclarationSingleSimple",
                "DeclarationDocuments", "DeclarationPrevRefs", "DeclarationCosts", "DeclarationsList", "GuaranteeUsage",
                "ND045AConfirmation"
            };
            foreach (var name in names)
            {
                BaseReportRenderer renderer = ReportRenderersCatalog.Current.GetRenderer(name);
                Assert.NotEmpty(DataSetNames(renderer.ReportPath));
                // An empty SubreportPath means the report has no subreport, so there is nothing
                // further to load.
                if (renderer.SubreportPath != "")
                {
                    Assert.NotEmpty(DataSetNames(renderer.SubreportPath));
                }
            }
            // An unknown name returns null instead of throwing.
            Assert.Null(ReportRenderersCatalog.Current.GetRenderer("Nepostojeći"));
        }
    }
}
