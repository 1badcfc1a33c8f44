/*
 * Tests the NCTS declaration's import paths, error listing, dialog confirmation, report data
 * binding and exchange view. Each class is driven through its factory, static reader, command or
 * private handler. The tests share static state: ApplicationContext.Current's user and
 * organizational unit, the ReferenceDataCatalog and DocSettingsCatalog lists, the ServiceLocator
 * provider and the MvvmLight dispatcher. Each test therefore sets the parts it relies on first.
 * Declaration data goes through temporary files because DeclarationFactory reads from a path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BindingSource = System.Windows.Forms.BindingSource;
using System.Xml.Serialization;
using CommonServiceLocator;
using GalaSoft.MvvmLight.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Reporting.WinForms;
using Velvator.ECCGW;
using Velvator.Model;
using Velvator.Printing;
using Velvator.ReferenceData;
using Velvator.Shared;
using Velvator.ViewModels;
using Xunit;

namespace Velvator.Tests
{
    /// <summary>
    /// The NCTS declaration's messages, errors, export and import, printing and exchange. The list,
    /// editor, cost and picker view models hold WPF collections, which Mono cannot load: their jobs
    /// are followed through the code (README), and these tests run the parts they hand on to.
    /// </summary>
    public class NctsMessagesTests
    {
        /// <summary>
        /// Hands out the event aggregator; the dialog service (WPF) is not there, as under Mono.
        /// </summary>
        private class Locator : ServiceLocatorImplBase
        {
            private readonly IEventAggregator _aggregator;

            public Locator(IEventAggregator aggregator)
            {
                _aggregator = aggregator;
            }

            protected override object DoGetInstance(Type serviceType, string key)
            {
                // Every other service type yields null rather than an exception, so code resolving
                // it receives null.
                return serviceType == typeof(IEventAggregator) ? _aggregator : null;
            }

            protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
            {
                // No service has several instances here, so GetAllInstances returns an empty
                // sequence.
                return new object[0];
            }
        }

        private static void SetUser()
        {
            // The user is written into ApplicationContext's private _user field by reflection; its
            // EmpID "E7" is what imported declarations are expected to carry.
            typeof(ApplicationContext).GetField("_user", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(ApplicationContext.Current, new AuthenticatedUser { EmpID = "E7" });
            ApplicationContext.Current.OrgUnitData = new OUData { OUID = "1", OUPlace = "Beograd" };
            // The N380 entry lets an import fill in a document type's description; the empty
            // package and previous-document lists give lookups nothing to find.
            ReferenceDataCatalog.Current.DocTypes = new List<DocType> { new DocType { Code = "N380", Descr = "Faktura" } };
            ReferenceDataCatalog.Current.PackageCodes = new List<PackageCode>();
            ReferenceDataCatalog.Current.PrevDocTypes = new List<PrevDocType>();
        }

        private static string TempFile(string content)
        {
            // GetTempFileName creates an empty file, which this call overwrites; callers delete
            // it.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, content);
            return path;
        }

        [Fact]
        public void DeclarationExportedToXmlIsImportedAsANewUnregisteredCopy()
        {
            SetUser();
            // Besides its content, the declaration carries registration data (MRN, status "045",
            // an amendment reason and a registration time), which the import is expected to drop.
            var decl = new Declaration
            {
                DID = 12, LRN = "24123000252", MRN = "24RS000000000001A1", StatusID = "045", DeclarationType = "T1",
                HolderName = "Velvet doo", CODeparture = "RS001", CODestination = "HR002", AmendmentReason = "masa",
                RgstTS = new DateTime(2024, 5, 6)
            };
            // Row keys are set so the test can show that the import resets them to 0.
            var hc = new DeclHouseConsignment { DHCID = 3, DID = 12, SequenceNumber = 1 };
            var item = new DeclConsignmentItem { CIID = 5, DHCID = 3, DID = 12, GoodsItemNo = 1, DescriptionOfGoods = "Obuća" };
            item.DeclCISupportingDocuments.Add(new DeclCISupportingDocument { SDID = 9, CIID = 5, DocType = "N380", DocRefNo = "F-17" });
            hc.DeclConsignmentItems.Add(item);
            decl.DeclHouseConsignments.Add(hc);

            // Written as TDeclarationListVM.ExportDeclaration writes the file.
            string path;
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(Declaration), Declaration.GetSerializerOverrides()).Serialize(writer, decl);
                path = TempFile(writer.ToString());
            }
            // Deserialize mode reads the exported file back; the file is removed right after.
            Declaration read = new DeclarationFactory(DocumentCreationMode.Deserialize, path).CreateDeclaration();
            File.Delete(path);

            Assert.Equal(new object[] { "24123000252", "T1", "Velvet doo", "RS001", "HR002" },
                new object[] { read.LRN, read.DeclarationType, read.HolderName, read.CODeparture, read.CODestination });
            DeclConsignmentItem readItem = read.ConsignmentItems.Single();
            Assert.Equal("Obuća", readItem.DescriptionOfGoods);
            DeclCISupportingDocument doc = readItem.DeclCISupportingDocuments.Single();
            Assert.Equal("F-17", doc.DocRefNo);
            // The description was never set on the exported document; the import is expected to
            // look it up from the N380 entry that SetUser put in the catalog.
            Assert.Equal("Faktura", doc.DocTypeDescr);
            // Saved, it makes new rows of a declaration that is not yet sent.
            Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { read.DID, read.DeclHouseConsignments[0].DHCID, readItem.CIID, doc.SDID });
            Assert.Equal("000", read.StatusID);
            Assert.Equal("", read.MRN);
            Assert.Null(read.RgstTS);
            Assert.Null(read.AmendmentReason);
            // EmpID comes from the signed-in user, not from the file.
            Assert.Equal("E7", read.EmpID);
        }

        [Fact]
        public void ND015AFileBecomesAnUnsavedDeclarationWithItsPartiesGuaranteeAndItems()
        {
            SetUser();
            // Principal fields are expected in the Holder properties, DeclarationPlace in
            // DeclPlace and SimplifiedProcedureDeparture in SimplProcDept. Each means-of-transport
            // identity should become a single transport row.
            string path = TempFile(
                "<Message><Data><ND015A>" +
                "<Header><DeclarationType>T1</DeclarationType><CountryDispatch>RS</CountryDispatch><CountryDestination>HR</CountryDestination>" +
                "<IdentityMeansDeparture>BG123</IdentityMeansDeparture><IdentityMeansBorder>NS456</IdentityMeansBorder>" +
                "<TotalGrossMass>120.5</TotalGrossMass><DeclarationPlace>Niš</DeclarationPlace><SimplifiedProcedureDeparture>true</SimplifiedProcedureDeparture></Header>" +
                "<Principal><Name>Velvet doo</Name><City>Beograd</City><TIN>RS100</TIN></Principal>" +
                "<Consignee><Name>Kupac</Name><TIN>HR200</TIN></Consignee>" +
                "<Itinerary><RoutingCountryCode>RS</RoutingCountryCode><RoutingCountryCode>HR</RoutingCountryCode></Itinerary>" +
                "<CustomsOfficeDeparture><ReferenceNumber>RS001</ReferenceNumber></CustomsOfficeDeparture>" +
                "<CustomsOfficeDestination><ReferenceNumber>HR002</ReferenceNumber></CustomsOfficeDestination>" +
                "<Guarantee><Type>1</Type><GuaranteeReference><GRN>24RS0000000000001</GRN><AccessCode>1234</AccessCode></GuaranteeReference></Guarantee>" +
                "<GoodsItem><ItemNumber>1</ItemNumber><GoodsDescription>Obuća</GoodsDescription><GrossMass>100.5</GrossMass>" +
                "<Document><Type>N380</Type><Reference>F-17</Reference></Document>" +
                "<Packages><Kind>CT</Kind><NumberPackages>4</NumberPackages></Packages></GoodsItem>" +
                "<GoodsItem><ItemNumber>2</ItemNumber><GoodsDescription>Čarape</GoodsDescription><GrossMass>20</GrossMass></GoodsItem>" +
                "</ND015A></Data></Message>");
            // DraftND015 mode builds a draft from the file without saving it, so DID stays 0 and
            // the status is "000".
            Declaration decl = new DeclarationFactory(DocumentCreationMode.DraftND015, path).CreateDeclaration();
            File.Delete(path);

            Assert.Equal(0, decl.DID);
            Assert.Equal("000", decl.StatusID);
            Assert.Equal(new object[] { "T1", "RS", "HR", 120.5m, "Niš", true },
                new object[] { decl.DeclarationType, decl.CountryDispatch, decl.CountryDestination, decl.TotalGrossMass, decl.DeclPlace, decl.SimplProcDept });
            Assert.Equal(new[] { "Velvet doo", "Beograd", "RS100", "Kupac", "HR200" },
                new[] { decl.HolderName, decl.HolderCity, decl.HolderID, decl.ConsigneeName, decl.ConsigneeID });
            // Routing countries keep the file's order.
            Assert.Equal(new[] { "RS", "HR" }, decl.DeclCountryRoutings.Select(r => r.Country).ToArray());
            Assert.Equal(new[] { "RS001", "HR002" }, new[] { decl.CODeparture, decl.CODestination });
            Assert.Equal(new[] { "BG123", "NS456" }, new[] { decl.DeclDepartureTransports.Single().IDNo, decl.DeclActiveBorderTransMeans.Single().IDNo });
            DeclGuaranteeReference reference = decl.DeclGuarantees.Single().DeclGuaranteeReferences.Single();
            Assert.Equal(new[] { "1", "24RS0000000000001", "1234" }, new[] { decl.DeclGuarantees[0].GuaranteeType, reference.GRN, reference.AccessCode });
            // Items keep the file's order; only the first has a document and a package, whose
            // NumberPackages of 4 becomes NumberOfPackages.
            Assert.Equal(new[] { "Obuća", "Čarape" }, decl.ConsignmentItems.Select(i => i.DescriptionOfGoods).ToArray());
            DeclConsignmentItem first = decl.ConsignmentItems[0];
            Assert.Equal(100.5m, first.GrossMass);
            Assert.Equal("F-17", first.DeclCISupportingDocuments.Single().DocRefNo);
            Assert.Equal(4, first.DeclCIPackagings.Single().NumberOfPackages);
        }

        [Fact]
        public void ErrorsOfAReceivedMessageAreListedWithTheirFieldNames()
        {
            // Translations for error code 12 and for the two field names in the first error's
            // pointer, all in the SR language.
            DocSettingsCatalog.Current.MessageErrors = new List<MessageError>
            {
                new MessageError { Language = "SR", ErrorDomain = "NCTS", ErrorValue = "12", ErrorTranslation = "Neispravna vrednost" }
            };
            DocSettingsCatalog.Current.DocFields = new List<DocField>
            {
                new DocField { Language = "SR", FieldName = "GoodsItem", FieldDescr = "Naimenovanje" },
                new DocField { Language = "SR", FieldName = "GrossMass", FieldDescr = "Bruto masa" }
            };
            string nd906 = "<Message><Data><ND906A>" +
                "<Error><Code>12</Code><Pointer>GoodsItem[2]/GrossMass</Pointer><Reason>R1</Reason><OriginalValue>-3</OriginalValue></Error>" +
                "<Error><Code>90</Code><Pointer>Header/LRN</Pointer></Error>" +
                "</ND906A></Data></Message>";

            // ReadErrors is static and takes the message text itself, not a path.
            List<NCTSErrorItem> errors = DeclErrorsVM.ReadErrors(nd906).ToList();

            Assert.Equal(2, errors.Count);
            // Trace of the first error: code 12 becomes its translation. The pointer
            // "GoodsItem[2]/GrossMass" is split at each slash, each name is translated with its
            // [2] index kept, and each part ends with a slash, giving "Naimenovanje[2]/Bruto
            // masa/".
            Assert.Equal(new[] { "Neispravna vrednost", "Naimenovanje[2]/Bruto masa/", "R1", "-3" },
                new[] { errors[0].Code, errors[0].Pointer, errors[0].Reason, errors[0].OriginalValue });
            // An untranslated code and pointer are shown as received; a missing part is empty.
            Assert.Equal(new[] { "90", "Header/LRN/", "", "" },
                new[] { errors[1].Code, errors[1].Pointer, errors[1].Reason, errors[1].OriginalValue });
        }

        [Fact]
        public void AmendmentAndCancelationAreConfirmedOnlyWithAReason()
        {
            // The provider is set before the dialogs are built, and it hands out a fresh
            // aggregator.
            ServiceLocator.SetLocatorProvider(() => new Locator(new EventAggregator()));
            // The array's element type is DeclAmendmentVM, so the cancelation dialog is used
            // through the amendment dialog's type and goes through the same checks.
            foreach (DeclAmendmentVM dialog in new[] { new DeclAmendmentVM(), new DeclCancelationVM() })
            {
                Assert.False(dialog.ConfirmCommand.CanExecute(null));
                dialog.Reason = "  ";
                // Whitespace alone is not a reason, so the command stays disabled.
                Assert.False(dialog.ConfirmCommand.CanExecute(null));
                dialog.Reason = "Pogrešna bruto masa";
                Assert.True(dialog.ConfirmCommand.CanExecute(null));
            }
        }

        [Fact]
        public void PrintDataOfTheNctsScreensReachesTheDataSetsOfTheirReports()
        {
            var item = new DeclConsignmentItem { GoodsItemNo = 1, ItemPriceEUR = 1000 };
            item.DeclCISupportingDocuments.Add(new DeclCISupportingDocument { DocType = "N380" });
            item.DeclCIPrevDocuments.Add(new DeclCIPrevDocument { DocType = "N820" });
            // The key and rows each screen stores: the editor's item documents and previous
            // documents, the costs of the house consignments, the declarations list.
            var prints = new[]
            {
                Tuple.Create("DeclarationDocuments", "DeclCISupportingDocuments", (object)item.DeclCISupportingDocuments.ToList()),
                Tuple.Create("DeclarationPrevRefs", "DeclCIPrevDocuments", (object)item.DeclCIPrevDocuments.ToList()),
                Tuple.Create("DeclarationCosts", "consignmentItems", (object)new List<DeclConsignmentItem> { item }),
                Tuple.Create("DeclarationsList", "declarationsList", (object)new List<vDeclaration> { new vDeclaration { LRN = "24123000252", OrderNo = 1 } })
            };
            foreach (var print in prints)
            {
                var printData = new PrintData { ReportName = print.Item1 };
                printData.DataSources.Add(print.Item2, print.Item3);
                printData.Parameters.Add("ReportTitle", "Naslov");
                // The catalog picks the renderer by report name; the renderer reads the PrintData
                // given to it when it renders into the LocalReport.
                BaseReportRenderer renderer = ReportRenderersCatalog.Current.GetRenderer(printData.ReportName);
                renderer.PrintData = printData;
                var report = new LocalReport();
                renderer.RenderReport(report);

                ReportDataSource source = Assert.Single(report.DataSources);
                // Same checks reference identity: the report's only data source wraps the very
                // list stored in PrintData, inside a WinForms BindingSource.
                Assert.Same(print.Item3, ((BindingSource)source.Value).DataSource);
            }
        }

        [Fact]
        public void ExchangeListsTheOutgoingMessagesMarksTheAnsweredOnesAndEndsOnEnd()
        {
            // The UI dispatcher is this test's thread, not one that an earlier test left.
            DispatcherHelper.Reset();
            DispatcherHelper.Initialize();
            var aggregator = new EventAggregator();
            ServiceLocator.SetLocatorProvider(() => new Locator(aggregator));
            ApplicationContext.Current.NCTSLog = "";
            var exchange = new DataExchangeVM(new NCTSClientFactory());
            // Messages starts as an empty collection, so after the list event it holds exactly the
            // two listed messages.
            exchange.Messages = new System.Collections.ObjectModel.ObservableCollection<NCTSMessageDataExchangeStatus>();
            // The private handler is called directly, so each event is handled synchronously,
            // without a subscription to the aggregator.
            MethodInfo handler = typeof(DataExchangeVM).GetMethod("DataExchangeStatusChanged", BindingFlags.NonPublic | BindingFlags.Instance);
            Action<DataExchangeArgs> publish = e => handler.Invoke(exchange, new object[] { e });

            publish(new DataExchangeArgs
            {
                EventCode = "OutgoingMessageList", EventName = "Lista",
                Parameters = new List<NCTSMessageDataExchangeStatus>
                {
                    new NCTSMessageDataExchangeStatus { MessageID = 1, UniqueID = "a", MessageType = "ND015A" },
                    new NCTSMessageDataExchangeStatus { MessageID = 2, UniqueID = "b", MessageType = "ND013A" }
                }
            });
            // Only message 1 is marked as being sent; the responses below are matched by UniqueID.
            publish(new DataExchangeArgs { EventCode = "SendingMessage", MessageID = 1 });
            publish(new DataExchangeArgs { EventCode = "ACKResponse", Parameters = "a" });
            publish(new DataExchangeArgs { EventCode = "NAKResponse", Parameters = "b" });
            publish(new DataExchangeArgs { EventCode = "Error", EventName = "Greška", Parameters = "bez veze" });

            // Trace: the ACK for "a" leaves message 1 at status 2, and the NAK for "b" leaves
            // message 2 at status 3.
            Assert.Equal(new[] { 2, 3 }, exchange.Messages.Select(m => m.MessageStatus).ToArray());
            Assert.Contains("Opis greške: bez veze", exchange.LogMessage);
            // The view model's log is mirrored into NCTSLog, which was cleared first, so the two
            // compare equal.
            Assert.Equal(exchange.LogMessage, ApplicationContext.Current.NCTSLog);

            publish(new DataExchangeArgs { EventCode = "END", EventName = "Kraj" });
            // IsExchangeFinished is private and read by reflection; the END event sets it.
            Assert.True((bool)typeof(DataExchangeVM).GetProperty("IsExchangeFinished", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(exchange));
        }
    }
}
