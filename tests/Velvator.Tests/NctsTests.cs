/*
 * Tests the declaration side of the program by driving it directly, with no database or WPF.
 * Sign-in and the org unit place are set on the shared ApplicationContext, and the catalogs are
 * filled in by hand. Private handlers are reached by reflection through Call and Set. Because
 * ApplicationContext, the catalogs and the service locator are process-wide, each test sets the
 * parts it reads before it acts, rather than relying on another test having done so.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Velvator.Authentication;
using Velvator.MasterData;
using Velvator.Model;
using Velvator.NCTS;
using Velvator.ReferenceData;
using Velvator.Shared;
using Velvator.ViewModels;
using Xunit;

namespace Velvator.Tests
{
    public class NctsTests
    {
        /// <summary>
        /// Signs in "ana" (employee 17), as the login screen does through the context's service.
        /// </summary>
        private class SignIn : IAuthenticationService
        {
            /// <summary>
            /// Assigned from outside before Login runs; Login invokes it unconditionally, so a null
            /// delegate makes Login throw a NullReferenceException.
            /// </summary>
            public Action<IUser> LoginCompleted { get; set; }
            public bool Login(ILoginParameters parameters) { return Login(parameters.UserName, parameters.Password); }
            public bool Login(string userName, string password)
            {
                // The user handed back carries EmpID "17", which a new declaration takes as its
                // EmpID, and so does a reset copy. Every login succeeds whatever the password.
                LoginCompleted(new AuthenticatedUser { UserName = userName, EmpID = "17", Roles = new[] { "0000" } });
                return true;
            }
            public bool Logout(string username) { return true; }
        }

        private static void SignInAt(string place)
        {
            // Replacing the service before Login lets the context attach its LoginCompleted
            // handler to this instance, so the login below reaches the context.
            ApplicationContext.Current.Authentication = new SignIn();
            ApplicationContext.Current.Authentication.Login("ana", "x");
            // New declarations take DeclPlace from OUPlace, so each test passes the place it later
            // asserts.
            ApplicationContext.Current.OrgUnitData = new OUData { OUPlace = place };
        }

        [Fact]
        public void ANewDeclarationIsInPreparationWithOneNumberedGoodsItemInAHouseConsignment()
        {
            SignInAt("Subotica");

            // New mode builds the declaration in memory, filling status, employee, place and
            // document language, then one house consignment with one goods item.
            Declaration declaration = new DeclarationFactory(DocumentCreationMode.New).CreateDeclaration();

            Assert.Equal("000", declaration.StatusID);
            Assert.Equal("17", declaration.EmpID);
            Assert.Equal("Subotica", declaration.DeclPlace);
            Assert.Equal("RS", declaration.NCTSDocLangCode);
            DeclHouseConsignment consignment = Assert.Single(declaration.DeclHouseConsignments);
            // Assert.Single returns the lone element, so the item is checked to be numbered 1.
            // ConsignmentItems must also hold exactly that one item.
            Assert.Equal(1, Assert.Single(consignment.DeclConsignmentItems).GoodsItemNo);
            Assert.Single(declaration.ConsignmentItems);
        }

        [Fact]
        public void TheContentCheckNamesTheFieldWithAForbiddenCharacterAndPassesSerbianLetters()
        {
            var declaration = new Declaration { ConsignorName = "Đorđe Šćekić", LRN = "24RS" };
            declaration.AddConsignmentItem(new DeclConsignmentItem { GoodsItemNo = 1, DescriptionOfGoods = "Čaše" });
            // Đ, Š, ć and Č are accepted, so the check is not limited to ASCII; "OK" is the
            // passing result.
            Assert.Equal("OK", DeclarationContentChecker.CheckContent(declaration));

            declaration.ConsignmentItems[0].DescriptionOfGoods = "Čaše €";
            string result = DeclarationContentChecker.CheckContent(declaration);

            Assert.NotEqual("OK", result);
            // The failure text names the field and the goods item number, here item 1.
            Assert.Contains("Naimenovanje 1", result);
        }

        [Fact]
        public void TheEditorsListOperationsKeepTheRowsNumberedInOrder()
        {
            var first = new DeclCISupportingDocument { DocRefNo = "A" };
            var second = new DeclCISupportingDocument { DocRefNo = "B" };
            var third = new DeclCISupportingDocument { DocRefNo = "C" };
            var rows = new List<DeclCISupportingDocument>();
            // The list helpers call this callback with each row and its 1-based position, so they
            // never need to know which property holds the number.
            Action<DeclCISupportingDocument, int> number = (r, n) => r.SequenceNumber = n;
            DeclarationLists.Add(rows, first, number);
            DeclarationLists.Add(rows, second, number);
            DeclarationLists.Add(rows, third, number);

            // Moving the third row by -1 swaps it with the row above, giving A, C, B; the callback
            // then renumbers every row 1 to 3.
            Assert.True(DeclarationLists.Move(rows, third, -1, number));
            Assert.Equal(new[] { "A", "C", "B" }, rows.Select(r => r.DocRefNo));
            Assert.Equal(new[] { 1, 2, 3 }, rows.Select(r => r.SequenceNumber));

            // After the first row is removed, the rest are renumbered from 1, so C becomes row 1.
            DeclarationLists.Remove(rows, first, number);
            Assert.Equal(new[] { 1, 2 }, rows.Select(r => r.SequenceNumber));
            Assert.Equal("C", rows[0].DocRefNo);

            // The first row can't go up nor the last down.
            Assert.False(DeclarationLists.Move(rows, rows[0], -1, number));
            Assert.False(DeclarationLists.Move(rows, rows[1], 1, number));
        }

        private static object Call(object target, string method, params object[] args)
        {
            // Looks up only non-public instance methods; a public or misnamed method makes
            // GetMethod return null and the call throw.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        private static void Set(object target, string field, object value)
        {
            // Writes a private instance field, used to inject the dependencies the skipped
            // constructor would have set.
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }

        /// <summary>
        /// The dialogs take their view service from the locator; none is shown here.
        /// </summary>
        private class NoServices : ServiceLocatorImplBase
        {
            /// <summary>
            /// Every lookup yields null, so dialogs that ask the locator for a view service get
            /// none and show nothing.
            /// </summary>
            protected override object DoGetInstance(Type serviceType, string key) { return null; }
            protected override IEnumerable<object> DoGetAllInstances(Type serviceType) { return new object[0]; }
        }

        private class RecordedRegions : IRegionManager
        {
            public readonly List<string> Requests = new List<string>();
            public IDictionary<string, Region> Regions { get { return null; } }
            public void RequestNavigate(string regionName, Uri source, Action<NavigationResult> navigationCallback)
            {
                // Records each navigation as "region/uri" and never invokes the callback, so the
                // test sees only the order and target of the requests.
                Requests.Add(regionName + "/" + source.OriginalString);
            }
        }

        [Fact]
        public void ATreeNodeOpensItsListAndPublishesItsStatuses()
        {
            // The tree's constructor shows a message box on error (no WPF here): its node handlers
            // run on an instance given the region manager and the event aggregator.
            var aggregator = new EventAggregator();
            var regions = new RecordedRegions();
            // GetUninitializedObject skips the constructor, so every field stays default until Set
            // fills in the two that the node handlers use.
            var tree = (TDeclNavigationVM)FormatterServices.GetUninitializedObject(typeof(TDeclNavigationVM));
            Set(tree, "_regionManager", regions);
            Set(tree, "_eventAggregator", aggregator);
            var published = new List<DeclarationNavigationEventArgs>();
            // Published arguments are collected in publish order: [0] is from the departure node
            // and [1] from the arrival node.
            aggregator.GetEvent<DeclarationNavigationEvent>().Subscribe(published.Add);

            Call(tree, "ShowInProcDeparture");
            Call(tree, "ShowAllArrival");

            Assert.Equal(new[] { RegionNames.NCTSContentRegion + "/TDeclarationsListView", RegionNames.NCTSContentRegion + "/DeclArrivalListView" }, regions.Requests);
            // The in-process departure node publishes exactly these status codes, in this order,
            // with document type "01"; the arrival node publishes "02".
            Assert.Equal(new[] { "015", "012", "028", "029", "013", "004" }, published[0].DocumentStatuses);
            Assert.Equal("01", published[0].DocumentType);
            Assert.Contains("Otprema", published[0].SelectionTitle);
            Assert.Equal("02", published[1].DocumentType);
            Assert.Contains("Prijem", published[1].SelectionTitle);
            Assert.Contains("043", published[1].DocumentStatuses);
        }

        private static Declaration Listed(string lrn, DateTime date, string position, string descr, string hsCode)
        {
            var declaration = new Declaration { LRN = lrn, DeclDate = date, PositionMark = position, Descr = descr };
            // Each declaration gets one goods item with the given HS code, so the commodity
            // criterion has something to match.
            declaration.AddConsignmentItem(new DeclConsignmentItem { GoodsItemNo = 1, HSCode = hsCode, DescriptionOfGoods = "" });
            return declaration;
        }

        [Fact]
        public void TheSearchKeepsTheDeclarationsThatMeetEveryCriterion()
        {
            // The filter view model's constructor reaches into the locator; this provider lets it
            // build without a view service.
            ServiceLocator.SetLocatorProvider(() => new NoServices());
            var morning = Listed("24RS001", new DateTime(2024, 3, 15, 9, 0, 0), "AB12/5", "", "870321");
            var evening = Listed("24RS002", new DateTime(2024, 3, 15, 23, 30, 0), "CD34", "AB12", "870321");
            var nextDay = Listed("24RS003", new DateTime(2024, 3, 16, 8, 0, 0), "AB12/6", "", "870321");
            var other = Listed("25RS004", new DateTime(2024, 3, 15, 9, 0, 0), "AB12/7", "", "640299");
            var declarations = new List<Declaration> { morning, evening, nextDay, other };
            var search = new TDeclarationFilterVM(null);
            Func<IEnumerable<Declaration>> found = () =>
                declarations.Where(((Expression<Func<Declaration, bool>>)Call(search, "GenerateQueryCondition")).Compile());

            // The last day counts to its end; the time typed with it does not matter.
            search.DateTo = new DateTime(2024, 3, 15, 8, 0, 0).ToString(CultureInfo.CurrentCulture);
            search.LRN = "24RS";
            Assert.Equal(new[] { morning, evening }, found());

            // The position is looked for in the position mark, not in the description.
            search.Position = "AB12";
            // The evening declaration has "AB12" only in Descr and position CD34, so only the
            // morning one, with "AB12/5", remains.
            Assert.Equal(new[] { morning }, found());

            // A goods-item criterion reads the items of the house consignments.
            search.DateTo = "";
            search.LRN = "";
            search.GICommodityCode = "8703";
            // Clearing the date and LRN brings back the 16 March declaration. The evening one
            // stays out because Position "AB12" is still set, and 640299 does not match 8703.
            Assert.Equal(new[] { morning, nextDay }, found());

            // Clearing drops every criterion, the type and status with the rest.
            search.DeclType = "T1";
            search.StatusID = "000";
            search.ClearCommand.Execute(null);
            search.GICommodityCode = "8703";
            // After Clear the position is gone too, so the evening declaration returns; only the
            // 640299 item is left out.
            Assert.Equal(new[] { morning, evening, nextDay }, found());
        }

        [Fact]
        public void ACopyKeepsTheDeclarationsDataAsANewDeclarationInPreparation()
        {
            // The copy reads the declaration from the database, clones it and resets it; the clone
            // and the reset run here on a declaration as the database gives it.
            SignInAt("Subotica");
            // The reset fills each supporting document's description from this catalog, looking it
            // up by DocType.
            ReferenceDataCatalog.Current.DocTypes = new List<DocType> { new DocType { Code = "952", Descr = "Karnet TIR" } };
            var stored = new Declaration { DID = 5, LRN = "24RS001", MRN = "24RS0000000000001", StatusID = "045", EmpID = "3", IsRegistered = true, Descr = "Čaše", AcceptDT = DateTime.Now };
            stored.AddConsignmentItem(new DeclConsignmentItem { DID = 5, DHCID = 8, CIID = 21, GoodsItemNo = 1, DescriptionOfGoods = "Čaše" });
            stored.DeclHouseConsignments[0].DID = 5;
            stored.DeclHouseConsignments[0].DHCID = 8;
            stored.ConsignmentItems[0].DeclCISupportingDocuments.Add(new DeclCISupportingDocument { CIID = 21, SDID = 40, DocType = "952", DocRefNo = "XA123" });

            var copy = ObjectCopier.Clone(stored);
            // Copy mode with source id 5; ResetDeclaration is private and is run on the clone as
            // the copy path would run it.
            Call(new DeclarationFactory(DocumentCreationMode.Copy, 5), "ResetDeclaration", copy);

            // Identity and workflow fields are reset: ids to 0, status to "000", employee to the
            // signed-in "17", MRN to empty, not registered, and no acceptance time.
            Assert.Equal(new object[] { 0, "000", "17", "", false, null }, new object[] { copy.DID, copy.StatusID, copy.EmpID, copy.MRN, copy.IsRegistered, copy.AcceptDT });
            Assert.Equal(new object[] { "24RS001", "Čaše" }, new object[] { copy.LRN, copy.Descr });
            DeclConsignmentItem item = Assert.Single(copy.ConsignmentItems);
            // Item ids are zeroed down the tree, so saving the copy cannot point at rows of the
            // stored declaration.
            Assert.Equal(new object[] { 0, 0, 0, "Čaše" }, new object[] { item.DID, item.DHCID, item.CIID, item.DescriptionOfGoods });
            DeclCISupportingDocument document = Assert.Single(item.DeclCISupportingDocuments);
            // "Karnet TIR" comes from the catalog entry for "952", not from the stored document.
            Assert.Equal(new object[] { 0, "XA123", "Karnet TIR" }, new object[] { document.SDID, document.DocRefNo, document.DocTypeDescr });
            // The stored declaration stays as it was.
            Assert.Equal(21, stored.ConsignmentItems[0].CIID);
            Assert.Equal("045", stored.StatusID);
        }

        [Fact]
        public void EveryCreationModeIsOneTheFactoryMakes()
        {
            SignInAt("Subotica");
            // No database here: the modes that read one fail at their first query.
            var strings = ConfigurationManager.ConnectionStrings;
            // Clears the collection's internal read-only flag so Remove and Add are accepted; the
            // null-conditional skips the write if the field is absent.
            typeof(ConfigurationElementCollection).GetField("bReadOnly", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(strings, false);
            strings.Remove("VelvatorDatabase");
            // An empty connection string under the name the database code reads makes those modes
            // fail at their first query rather than reach a server.
            strings.Add(new ConnectionStringSettings("VelvatorDatabase", "", "System.Data.SqlClient"));

            foreach (DocumentCreationMode mode in Enum.GetValues(typeof(DocumentCreationMode)))
            {
                Exception error = Record.Exception(() => new DeclarationFactory(mode, 1).CreateDeclaration());
                // Any other failure, such as a failed query, passes; only the factory's
                // unsupported-mode message fails the test, and the mode's name is reported when it
                // does.
                Assert.False(error != null && error.Message == "Način kreiranja deklaracije nije podržan!", mode.ToString());
            }
        }

        [Fact]
        public void APositionOutsideTheOrgUnitsAllowedReferatsIsRefused()
        {
            // The position is checked for the one company that asks for it.
            ServiceLocator.SetLocatorProvider(() => new NoServices());
            ApplicationContext.Current.CompanyData = new CompanyData { CompanyTIN = "104305502" };
            // One allowed referat "AB12" for org unit "01" is the list the position check reads.
            MasterDataCatalog.Current.AllowedOUs = new List<AllowedOU> { new AllowedOU { OUID = "01", Referat = "AB12" } };
            var dialog = new NewDeclarationVM(new DeclarationFactory(DocumentCreationMode.New));

            dialog.PositionMark = "AB12/5";
            Call(dialog, "ValidatePosition", "PositionMark");
            // The indexer returns the error for a property name, or null when that property is
            // valid.
            Assert.Null(dialog["PositionMark"]);

            dialog.PositionMark = "CD34/5";
            Call(dialog, "ValidatePosition", "PositionMark");
            // A position whose referat part, CD34, is not in the allowed list is refused with this
            // message under PositionMark.
            Assert.Equal("Uneta pozicija nije dozvoljena!", dialog["PositionMark"]);

            // An org unit with no allowed referats has no restriction.
            MasterDataCatalog.Current.AllowedOUs = new List<AllowedOU>();
            Call(dialog, "ValidatePosition", "PositionMark");
            Assert.Null(dialog["PositionMark"]);
        }
    }
}
