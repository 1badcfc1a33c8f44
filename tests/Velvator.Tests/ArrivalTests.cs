/*
 * Runs the arrival, unloading, non-arrival and JCI import view models against a MEF container that
 * the constructor builds for each test and hands to the common service locator, together with a
 * Prism event aggregator that the tests publish on. The JCI tests build declarations through
 * DeclarationFactory from records that Jci makes, after SignIn has put a user and an
 * organisational unit on the application context; DataTests reuses both helpers. Each test asserts
 * on commands' CanExecute, on the documents and view names the editor switches between, on the
 * fields the factory fills, or on the XML that the unloading data serialises to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Xml.Serialization;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.MefExtensions;
using Velvator.Model;
using Velvator.Shared;
using Velvator.ViewModels;
using Xunit;

namespace Velvator.Tests
{
    /// <summary>
    /// Arrivals, unloading, non-arrival information and the JCI import, through the program's view
    /// models and factory. The arrival list and notice hold WPF collection views, which don't load
    /// under Mono; the rest runs without a window and without a database.
    /// </summary>
    public class ArrivalTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own aggregator; it is
        /// the same object the container exports, so a view model that resolves IEventAggregator
        /// receives the events published below.
        /// </summary>
        private readonly EventAggregator _events = new EventAggregator();

        /// <summary>
        /// Runs for every test and rebuilds the whole service setup, so no test depends on services
        /// left over from another.
        /// </summary>
        public ArrivalTests()
        {
            // The repositories' contexts read the connection string that DataTests puts in place.
            RuntimeHelpers.RunClassConstructor(typeof(DataTests).TypeHandle);
            // Forcing DataTests' static constructor first puts the connection string and the fixed
            // manifest token in place before any repository context is created.
            var container = new CompositionContainer();
            // No user interface service: a class implementing it names a WPF window, which doesn't load here.
            container.ComposeExportedValue<IUIViewService>(null);
            container.ComposeExportedValue<IEventAggregator>(_events);
            // SetLocatorProvider sets process-wide static state; each test's constructor replaces
            // the provider, so the last constructor to run decides what ServiceLocator resolves.
            ServiceLocator.SetLocatorProvider(() => new MefServiceLocatorAdapter(container));
        }

        /// <summary>
        /// Traces the page commands on one editor: header, then items, then security all reuse the
        /// single document, changing only its ViewName, and item navigation is shown only on the
        /// items page.
        /// </summary>
        [Fact]
        public void TheEditorShowsOneDeclarationDocumentUnderThePageNameWithItemNavigationOnlyOnItems()
        {
            var editor = new DeclArrivalVM { MRN = "24RS000000000001A1" };

            editor.ShowDeclarationHeaderCommand.Execute(null);
            var declaration = Assert.IsType<DeclArrivalDeclarationVM>(editor.CurrentDocument);
            Assert.Equal("ArrivalDeclHeaderView", declaration.ViewName);
            Assert.Equal("24RS000000000001A1", declaration.MRN);
            Assert.False(editor.IsItemsNavigationVisible);

            editor.ShowDeclarationItemsCommand.Execute(null);
            Assert.Same(declaration, editor.CurrentDocument);
            Assert.Equal("ArrivalDeclItemsView", declaration.ViewName);
            Assert.True(editor.IsItemsNavigationVisible);

            editor.ShowDeclarationSecurityCommand.Execute(null);
            Assert.Equal("ArrivalDeclSecurityView", declaration.ViewName);
            Assert.False(editor.IsItemsNavigationVisible);
            // Three page switches still leave one document, so switching pages changes the view of
            // the existing document instead of adding a new one.
            Assert.Single(editor.Documents);

            // No unloading report yet: the page stays and unloading can still be added.
            editor.ShowUnloadCommand.Execute(null);
            Assert.Same(declaration, editor.CurrentDocument);
            Assert.True(editor.UnloadCommand.CanExecute(null));
        }

        /// <summary>
        /// SaveCommand stays disabled until an Unload record is set; the record is then serialised
        /// with the same overrides NCTSClient uses, so the asserted element names depend on
        /// GetSerializerOverrides.
        /// </summary>
        [Fact]
        public void TheUnloadingRemarksGoIntoTheND044ADataAsTheClientSerialisesThem()
        {
            var unload = new DeclArrivalUnloadVM { ViewName = "DeclArrivalUnloadView" };
            Assert.False(unload.SaveCommand.CanExecute(null));

            unload.Unload = new DeclarationUnload { DAID = 7, MRN = "24RS000000000001A1", UnloadingRemark = "Plomba oštećena" };
            Assert.True(unload.SaveCommand.CanExecute(null));

            // As NCTSClient writes the message data of an ND044A.
            var writer = new StringWriter();
            // Without these overrides XmlSerializer would use the default element names and the
            // Contains checks below could fail.
            new XmlSerializer(typeof(DeclarationUnload), DeclarationUnload.GetSerializerOverrides()).Serialize(writer, unload.Unload);
            Assert.Contains("<UnloadingRemark>Plomba oštećena</UnloadingRemark>", writer.ToString());
            Assert.Contains("<MRN>24RS000000000001A1</MRN>", writer.ToString());
        }

        /// <summary>
        /// START turns the exchange flag off and END turns it back on; the F7 key has no assertion,
        /// so that part passes as long as the command does not throw with no record loaded.
        /// </summary>
        [Fact]
        public void NonArrivalInformationFollowsTheExchangeAndTakesFieldKeys()
        {
            var info = new NonArrivalInfoVM();
            Assert.True(info.IsDataExchangeEnabled);

            _events.GetEvent<NCTSExchangeProgressEvent>().Publish(new DataExchangeArgs { MessageCode = "START" });
            Assert.False(info.IsDataExchangeEnabled);

            // END enables the exchange again and reloads; with no record loaded there is nothing to read.
            _events.GetEvent<NCTSExchangeProgressEvent>().Publish(new DataExchangeArgs { MessageCode = "END" });
            Assert.True(info.IsDataExchangeEnabled);

            info.FieldKeyDownCommand.Execute(new KeyEventArgsConverted { Key = Key.F7, SenderFieldID = "ConsigneeTIN" });
            // Prism subscriptions hold their subscribers weakly by default, so keeping info
            // reachable up to here stops a garbage collection from dropping its handlers before
            // the START and END publishes.
            GC.KeepAlive(info);
        }

        /// <summary>
        /// Fills every field the factory reads with fixed values and varies only the number, the
        /// gross mass, the package count, the description and the consignee; each record carries
        /// one goods line with value 1000, duty rate 10 and tax rate 20.
        /// </summary>
        internal static Deklaracija Jci(string number, decimal mass, int packages, string description, string consignee)
        {
            var jci = new Deklaracija
            {
                BrojDokumenta = number, RUBAP2 = "15001", RUB53P1 = "", RUB2P1 = " ", RUB2P2 = "Izvoznik d.o.o.",
                RUB8P1 = " ", RUB8P2 = consignee, RUB15P2 = "", RUB17P1 = "DE", RUB18P1 = "BG123", RUB18P2 = "", RUB18P3 = "RS", RUB22P2 = 100, RUB23P1 = 1, Postupak = 10
            };
            jci.DeklaracijaNaimenovanjes.Add(new DeklaracijaNaimenovanje { RUB31P1 = packages, RUB31P4 = description, RUB35P1 = mass, RUB42P1 = 1000, StopaCarine = 10, StopaPoreza = 20 });
            return jci;
        }

        /// <summary>
        /// Writes the private _user field by reflection so the context has a signed-in user with no
        /// login step; if that field were renamed, GetField would return null and SetValue would
        /// throw NullReferenceException.
        /// </summary>
        internal static void SignIn()
        {
            typeof(ApplicationContext).GetField("_user", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(ApplicationContext.Current, new AuthenticatedUser { EmpID = "17" });
            // ApplicationContext.Current is shared by every test in the run, so this user and
            // office stay set for tests that run afterwards.
            ApplicationContext.Current.OrgUnitData = new OUData { OUPlace = "Subotica" };
        }

        /// <summary>
        /// Two JCIs with the same consignor, consignee and countries: each becomes its own item,
        /// numbered 1 and 2 in list order, and the shared parties and countries go to the header.
        /// </summary>
        [Fact]
        public void JCIRecordsBecomeADeclarationWithAnItemEachAndTheirCommonPartiesInTheHeader()
        {
            SignIn();
            var jcis = new List<Deklaracija> { Jci("A1", 120, 3, "Čaše", "Kupac GmbH"), Jci("A2", 80, 2, "Tanjiri", "Kupac GmbH") };

            Declaration declaration = new DeclarationFactory(DocumentCreationMode.New).CreateDeclaration(jcis, false);

            Assert.Equal(new[] { 1, 2 }, declaration.ConsignmentItems.Select(i => i.GoodsItemNo));
            Assert.Equal(new[] { "Čaše", "Tanjiri" }, declaration.ConsignmentItems.Select(i => i.DescriptionOfGoods));
            Assert.Equal(new int?[] { 3, 2 }, declaration.ConsignmentItems.Select(i => i.DeclCIPackagings.Single().NumberOfPackages));
            // 120 + 80 from the two records.
            Assert.Equal(200, declaration.TotalGrossMass);
            Assert.Equal("RS015001", declaration.CODeparture);
            Assert.Equal("", declaration.CODestination);
            // IDNo and Nationality equal the fixture's RUB18P1 and RUB18P3.
            Assert.Equal(new[] { "BG123", "RS" }, new[] { declaration.DeclDepartureTransports.Single().IDNo, declaration.DeclDepartureTransports[0].Nationality });
            // The parties and the countries are the same on both: they move up to the header.
            Assert.Equal("Izvoznik d.o.o.", declaration.ConsignorName);
            Assert.Equal("RS", declaration.ConsignorCountry);
            Assert.Equal("Kupac GmbH", declaration.ConsigneeName);
            // Once the consignee has moved up to the header, the items' own consignee names are
            // left empty.
            Assert.All(declaration.ConsignmentItems, i => Assert.Equal("", i.ConsigneeName));
            Assert.Equal("RS", declaration.CountryDispatch);
            Assert.Equal("DE", declaration.CountryDestination);
            // Duty 10% and tax 20% of 1000 for each JCI.
            Assert.Equal(240, declaration.EstCustDebt);
        }

        /// <summary>
        /// With the single-item flag the records merge into one item: masses 120 + 80 = 200,
        /// packages 3 + 2 = 5, and the description comes from the first record.
        /// </summary>
        [Fact]
        public void AsASingleItemTheJCIsAddTheirMassesAndPackagesAndTheFirstGivesTheDescription()
        {
            SignIn();
            var jcis = new List<Deklaracija> { Jci("A1", 120, 3, "Čaše", "Kupac GmbH"), Jci("A2", 80, 2, "Tanjiri", "Drugi kupac") };

            Declaration declaration = new DeclarationFactory(DocumentCreationMode.New).CreateDeclaration(jcis, true);

            DeclConsignmentItem item = Assert.Single(declaration.ConsignmentItems);
            Assert.Equal(200, item.GrossMass);
            Assert.Equal(5, item.DeclCIPackagings.Single().NumberOfPackages);
            Assert.Equal("Čaše", item.DescriptionOfGoods);
            Assert.Equal(200, item.ItemPriceEUR);
            // The two consignees differ here, and the header still takes the first record's.
            Assert.Equal("Kupac GmbH", declaration.ConsigneeName);
            Assert.Equal("Izvoznik d.o.o.", declaration.ConsignorName);
        }

        /// <summary>
        /// Adds A1 twice and A2 once, then removes A1: the duplicate add keeps A1 only once, so the
        /// single removal leaves just A2, and confirming is allowed only once something is
        /// selected.
        /// </summary>
        [Fact]
        public void TheImportDialogKeepsEachMarkedJCIOnceAndConfirmsOnlyASelection()
        {
            var import = new JCIImportVM();
            Assert.False(import.ConfirmCommand.CanExecute(null));

            Deklaracija first = Jci("A1", 1, 1, "x", "y"), second = Jci("A2", 1, 1, "x", "y");
            import.CurrentJCI = first;
            import.AddJCICommand.Execute(null);
            import.AddJCICommand.Execute(null);
            import.CurrentJCI = second;
            import.AddJCICommand.Execute(null);
            import.CurrentSelectedJCI = first;
            import.RemoveJCICommand.Execute(null);

            Assert.Equal(new[] { "A2" }, import.SelectedJCIs.Select(d => d.BrojDokumenta));
            Assert.True(import.ConfirmCommand.CanExecute(null));
        }

        /// <summary>
        /// ThrowsAny, unlike Throws, also accepts derived exception types, so the test holds
        /// whichever exception the failing service call raises.
        /// </summary>
        [Fact]
        public void WithoutItsServiceTheArrivalNoticeIsNotAuthorised()
        {
            // The program's configuration here names no SELSANIX endpoint: the call fails, and the
            // list's send command shows the error instead of queuing ND007A.
            Assert.ThrowsAny<Exception>(() => new ArrivalAuthorizationService().AuthorizeArrivalNoticeMessage("24RS000000000001A1", "CA1"));
        }
    }
}
