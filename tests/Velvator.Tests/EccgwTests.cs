/*
 * Tests the gateway exchange parts through their start-up, client, service and manager code,
 * reaching private methods by reflection where a network or a window would otherwise be needed.
 * The tests share process-wide state: ServiceLocator's provider, ApplicationContext.Current,
 * XAdESSigner.Current and DependentModule's static field. Each test therefore sets what it reads
 * before it acts. The tests' own event subscriptions run on the publishing thread, so recorded
 * results can be asserted right after each call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Windows;
using System.Xml;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;
using Velvator.ECCGW;
using Velvator.Model;
using Velvator.Modularity;
using Velvator.Shared;
using Velvator.XMLSigner;
using Xunit;

namespace Velvator.Tests
{
    public class EccgwTests
    {
        /// <summary>
        /// The program's start-up over the shell's parts and the data-exchange module, with a
        /// module that, like NCTSModule, depends on ECCGWClientModule; no window.
        /// </summary>
        private class ModulesBootstrapper : MefBootstrapper
        {
            /// <summary>
            /// The TypeCatalog limits composition to these four types; DependentModule's importing
            /// constructor needs the IModuleTracker that this catalog supplies.
            /// </summary>
            protected override void ConfigureAggregateCatalog()
            {
                AggregateCatalog.Catalogs.Add(new TypeCatalog(typeof(MainModule), typeof(ModuleTracker),
                    typeof(ECCGWClientModule), typeof(DependentModule)));
            }

            /// <summary>
            /// A null shell lets Run finish setting up the modules with nothing to show.
            /// </summary>
            protected override DependencyObject CreateShell()
            {
                return null;
            }
        }

        /// <summary>
        /// OnDemand keeps Run from initializing this module; DependsOnModuleNames makes the module
        /// manager load ECCGWClientModule first whenever this module is requested.
        /// </summary>
        [ModuleExport(typeof(DependentModule), InitializationMode = InitializationMode.OnDemand, DependsOnModuleNames = new[] { "ECCGWClientModule" })]
        public class DependentModule : IModule
        {
            public static ModuleInitializationStatus ExchangeModuleStatusSeen;

            [ImportingConstructor]
            public DependentModule(IModuleTracker moduleTracker)
            {
                // Records the exchange module's tracked status at the moment the container builds
                // this module, which comes after its dependency in the load order.
                ExchangeModuleStatusSeen = moduleTracker.GetModuleTrackingState("ECCGWClientModule").ModuleInitializationStatus;
            }

            public void Initialize()
            {
            }
        }

        /// <summary>
        /// Builds the envelope of a message as every gateway client does before it signs it; its
        /// exchange stops on an error, as NCTSClient's does when the database can't be reached.
        /// </summary>
        private class EnvelopeClient : ECCGWClientBase
        {
            public XmlDocument Envelope(NCTSMessage message)
            {
                return GenerateMessageXmlDoc(message);
            }

            public override void ExchangeData()
            {
                throw new InvalidOperationException("Baza nije dostupna.");
            }
        }

        /// <summary>
        /// A self-signed certificate with its key, made by openssl (the framework's own builder
        /// is missing under Mono).
        /// </summary>
        private static X509Certificate2 MakeTestCertificate(string folder)
        {
            string pfx = Path.Combine(folder, "test.pfx");
            // The && runs the export only if the request succeeds. Because -nodes leaves the PEM
            // key unencrypted, the export needs no prompt, and its password "test" is the one used
            // to open the file below. The PBE-SHA1-3DES and sha1 options replace openssl's own
            // default protection.
            string script = "openssl req -x509 -newkey rsa:2048 -nodes -subj /CN=Velvator -days 2 -keyout k.pem -out c.pem && " +
                "openssl pkcs12 -export -inkey k.pem -in c.pem -out test.pfx -passout pass:test -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1";
            var start = new System.Diagnostics.ProcessStartInfo("sh", "-c \"" + script + "\"") { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardError = true };
            using (var process = System.Diagnostics.Process.Start(start))
            {
                // Reading standard error to its end before WaitForExit keeps a full pipe from
                // blocking the child; the text is dropped, so a failed run shows up only when the
                // file below can't be opened.
                process.StandardError.ReadToEnd();
                process.WaitForExit();
            }
            return new X509Certificate2(pfx, "test", X509KeyStorageFlags.Exportable);
        }

        /// <summary>
        /// The program's service locator over the given event aggregator, whose exchange events
        /// are recorded.
        /// </summary>
        private static List<DataExchangeArgs> RecordExchangeEvents(EventAggregator aggregator)
        {
            // Prism's Subscribe with only an action holds the subscriber weakly and runs it on the
            // publisher's thread. The list therefore fills synchronously with each Publish, but it
            // keeps recording only while the caller holds it.
            var events = new List<DataExchangeArgs>();
            aggregator.GetEvent<DataExchangeEvent>().Subscribe(events.Add);
            // The container exports only the aggregator, so code resolving IEventAggregator
            // through ServiceLocator gets this instance; the new provider replaces any provider
            // set by an earlier test.
            var container = new CompositionContainer();
            container.ComposeExportedValue<IEventAggregator>(aggregator);
            ServiceLocator.SetLocatorProvider(() => new MefServiceLocatorAdapter(container));
            return events;
        }

        [Fact]
        public void StartLoadsTheOnDemandModulesWithTheExchangeModuleBeforeTheModuleThatDependsOnIt()
        {
            // Run builds the MEF container and module catalog and points ServiceLocator at them;
            // the on-demand module stays unloaded.
            new ModulesBootstrapper().Run();
            // A sentinel that the dependent module's constructor overwrites; if it remains, that
            // module was never constructed.
            DependentModule.ExchangeModuleStatusSeen = ModuleInitializationStatus.Downloading;

            // LoadModules is private and found by name; if it is renamed, GetMethod returns null
            // and Invoke throws NullReferenceException.
            typeof(AppInitializer).GetMethod("LoadModules", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new AppInitializer(), null);

            Assert.Equal(ModuleInitializationStatus.WaitingForInitialization, DependentModule.ExchangeModuleStatusSeen);
        }

        [Fact]
        public void GatewayRefusalsAreReportedWithTheirErrorsByBothClients()
        {
            var events = RecordExchangeEvents(new EventAggregator());
            // A NAK for reference R1: the assertions expect R1 to come back as the event's
            // Parameters and the ErrorDescription text to follow "Opis: " in its EventName.
            string refusal = "<Response><ResponseType>ACKNOWLEDGEMENT</ResponseType><Acknowledgement><Result>NAK</Result>" +
                "<Reference>R1</Reference><ErrorDescription>Neispravan potpis</ErrorDescription></Acknowledgement></Response>";
            var clients = new ECCGWClientBase[] { new NCTSClient(), new GMSClient() };

            foreach (var client in clients)
            {
                client.GetType().GetMethod("ProcessResponseMessage", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(client, new object[] { refusal, "" });
            }
            // A refused poll ends the receiving with an error.
            typeof(NCTSClient).GetMethod("ProcessMessageList", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(clients[0], new object[] { refusal });

            // Counting instead of Contains requires exactly one NAK per client, so a client that
            // reports twice or not at all fails.
            Assert.Equal(2, events.Count(e => e.EventCode == "NAKResponse" && (string)e.Parameters == "R1" && e.EventName.Contains("Opis: Neispravan potpis")));
            // This Error event comes from the ProcessMessageList call.
            Assert.Contains(events, e => e.EventCode == "Error" && e.EventName.Contains("Opis: Neispravan potpis"));
        }

        [Fact]
        public void DataExchangeServiceCountsTheErrorsOfTheCurrentRunAndLogsThem()
        {
            var aggregator = new EventAggregator();
            RecordExchangeEvents(aggregator);
            ApplicationContext.Current.NCTSLog = "";
            var service = new DataExchangeService(aggregator, null);
            var exchange = aggregator.GetEvent<DataExchangeEvent>();

            // START opens a run; only Error events after it are counted.
            exchange.Publish(new DataExchangeArgs { EventCode = "START" });
            exchange.Publish(new DataExchangeArgs { EventCode = "Error", EventName = "Greška kod pollinga poruka.", Parameters = "Veza odbijena" });
            // The non-error event between the two errors is not counted, so two errors give 2.
            exchange.Publish(new DataExchangeArgs { EventCode = "SendingMessage" });
            exchange.Publish(new DataExchangeArgs { EventCode = "Error", EventName = "Greška kod slanja poruke.", Parameters = "Nema sertifikata" });
            Assert.Equal(2, service.GetErrorsCount());
            // The logged line joins "Opis greške: " with the error's Parameters.
            Assert.Contains("Opis greške: Veza odbijena", ApplicationContext.Current.NCTSLog);

            // A new START resets the count to 0.
            exchange.Publish(new DataExchangeArgs { EventCode = "START" });
            Assert.Equal(0, service.GetErrorsCount());
        }

        [Fact]
        public void AnExchangeStoppedByAnErrorEndsWithThatErrorInsteadOfEnd()
        {
            var manager = new ECCGWManager(new EnvelopeClient());
            string completion = null;
            // The completion may arrive on another thread, so the test waits on an event rather
            // than reading the field at once.
            var completed = new System.Threading.ManualResetEvent(false);
            manager.DataExchangeCompleted = message => { completion = message; completed.Set(); };

            manager.StartDataExchange();

            // WaitOne returns false after 30 seconds, failing the test instead of hanging it.
            Assert.True(completed.WaitOne(TimeSpan.FromSeconds(30)));
            Assert.Equal("Baza nije dostupna.", completion);
        }

        [Fact]
        public void GatewayClientBuiltWithoutACertificateIsRebuiltWithTheOneChosenLater()
        {
            // A folder named by a fresh GUID keeps this test's openssl files apart from other
            // runs; it is not removed afterwards.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            ApplicationContext.Current.GWParameters = new GWParameters { GWURL = "https://localhost/" };
            // Mono's WCF finds the endpoint's contract by reading the types of every loaded assembly,
            // which fails on the modules' WPF views; it is given the contract by its configuration name.
            var configUtil = typeof(System.ServiceModel.ChannelFactory).Assembly.GetType("System.ServiceModel.Configuration.ConfigUtil");
            // The cache is a private static list whose element type isn't public, so the element
            // is built from the list's generic argument. On a runtime without this field, GetField
            // returns null and the test throws before its asserts.
            var contracts = (System.Collections.IList)configUtil.GetField("cached_named_config_types", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var contract = Activator.CreateInstance(contracts.GetType().GetGenericArguments()[0]);
            contract.GetType().GetProperty("Name").SetValue(contract, "ECCGateway.IGatewayService");
            contract.GetType().GetProperty("Type").SetValue(contract, typeof(Velvator.ECCGW.ECCGateway.IGatewayService));
            contract.GetType().GetProperty("Category").SetValue(contract, 1);
            // The entry is added before any client is built, so the lookup finds it in the cache.
            contracts.Add(contract);
            XAdESSigner.Current.Certificate = null;
            var startUpClient = ECCGWClientBase.GWService;

            XAdESSigner.Current.Certificate = MakeTestCertificate(folder);
            // GWService is read again once a certificate has been chosen.
            var client = ECCGWClientBase.GWService;

            Assert.NotSame(startUpClient, client);
            // Same checks reference identity: the client holds the very certificate object set on
            // the signer.
            Assert.Same(XAdESSigner.Current.Certificate, client.ClientCredentials.ClientCertificate.Certificate);
        }

        [Fact]
        public void QueuedMessageIsWrappedInTheGatewayEnvelopeAndSignedWithTheSelectedCertificate()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The stylesheet matches a root NCTSMessage and copies MessageType and UniqueID into
            // Envelope/Header. The header asserts therefore pass only if the client transforms the
            // serialized message with this file from XSLTFolder.
            File.WriteAllText(Path.Combine(folder, "NCTSDelivery.xslt"),
                "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>" +
                "<xsl:template match='/NCTSMessage'><Envelope><Header><MessageType><xsl:value-of select='MessageType'/></MessageType>" +
                "<UniqueID><xsl:value-of select='UniqueID'/></UniqueID></Header><Data/></Envelope></xsl:template></xsl:stylesheet>");
            ApplicationContext.Current.GWParameters = new GWParameters { XSLTFolder = folder };
            var uniqueID = Guid.NewGuid();

            XAdESSigner.Current.Certificate = MakeTestCertificate(folder);
            XmlDocument envelope = new EnvelopeClient().Envelope(new NCTSMessage { MessageType = "ND015A", UniqueID = uniqueID, MessageStatus = 0 });
            // Sign changes the envelope in place; its Signature element is read back from the same
            // document below.
            XAdESSigner.Current.Sign(envelope);

            Assert.Equal("ND015A", envelope.SelectSingleNode("/Envelope/Header/MessageType").InnerText);
            Assert.Equal(uniqueID.ToString(), envelope.SelectSingleNode("/Envelope/Header/UniqueID").InnerText);
            var signature = new SignedXml(envelope);
            signature.LoadXml((XmlElement)envelope.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
            // The true argument checks only the signature value against the certificate's public
            // key, with no chain building, which a self-signed certificate would fail.
            Assert.True(signature.CheckSignature(XAdESSigner.Current.Certificate, true));
        }
    }
}
