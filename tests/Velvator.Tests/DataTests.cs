/*
 * Lets the data layer's tests run with no database: the static constructor puts a connection
 * string into the read-only configuration and makes EF use a fixed SQL Server 2008 manifest token
 * instead of asking a server for its version. The theory finds every context that declares its own
 * OnModelCreating, rebuilds its model on an uninitialised instance, registers each DbSet under its
 * property name and compiles the result. The facts build repositories and check that their guards
 * throw before any write, that InsertOrUpdate sets the expected entity state, and that
 * declarations from each factory mode pass EF validation; they reach the private _context fields
 * through reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Velvator.Shared;
using Velvator.Data;
using Velvator.Model;
using Xunit;

namespace Velvator.Tests
{
    /// <summary>
    /// Data layer without SQL Server: each context's EF model is built from its maps as the
    /// context itself registers them, and the repository rules that refuse a change before
    /// anything is written are run on tracked entities only (no query reaches a database).
    /// </summary>
    public class DataTests
    {
        /// <summary>
        /// Used both as the provider for Build and as the source of the token that the resolver
        /// returns, so building and compiling a model never open a connection.
        /// </summary>
        private static readonly DbProviderInfo SqlServer2008 = new DbProviderInfo("System.Data.SqlClient", "2008");

        /// <summary>
        /// Also run ahead of time by ArrivalTests through RunClassConstructor; as a static
        /// constructor it runs only once per process, whichever class triggers it.
        /// </summary>
        static DataTests()
        {
            // BaseContext reads "VelvatorDatabase" from the configuration; the tests have none.
            if (ConfigurationManager.ConnectionStrings["VelvatorDatabase"] == null)
            {
                var strings = ConfigurationManager.ConnectionStrings;
                // The configuration's connection-string collection is read-only at run time, and
                // clearing its private flag lets Add work; if the field is not found, nothing is
                // cleared and the Add below throws on the read-only collection.
                typeof(ConfigurationElementCollection).GetField("bReadOnly", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(strings, false);
                strings.Add(new ConnectionStringSettings("VelvatorDatabase",
                    "Data Source=(local);Initial Catalog=Velvator;Integrated Security=True", "System.Data.SqlClient"));
            }
            // The model of a context is built without asking a server for its version.
            DbConfiguration.Loaded += (s, e) => e.ReplaceService<IManifestTokenResolver>((r, k) => new FixedManifestToken());
        }

        /// <summary>
        /// Ignores the connection it is given and always answers with the same token, so the
        /// connection string above is never opened for a version lookup.
        /// </summary>
        private class FixedManifestToken : IManifestTokenResolver
        {
            public string ResolveManifestToken(DbConnection connection)
            {
                return SqlServer2008.ProviderManifestToken;
            }
        }

        /// <summary>
        /// GetMethod without DeclaredOnly returns the most derived OnModelCreating, so a context
        /// that does not override it gets a DeclaringType other than itself and is left out; only
        /// type names are passed, and the theory looks the type up again by name.
        /// </summary>
        public static IEnumerable<object[]> Contexts()
        {
            return typeof(BaseContext<>).Assembly.GetTypes()
                .Where(t => typeof(DbContext).IsAssignableFrom(t) && !t.IsAbstract
                            && t.GetMethod("OnModelCreating", BindingFlags.NonPublic | BindingFlags.Instance).DeclaringType == t)
                .Select(t => new object[] { t.Name });
        }

        [Theory]
        [MemberData(nameof(Contexts))]
        public void ContextModelBuildsAndCompilesFromItsMaps(string contextName)
        {
            // Single throws if two types in the data assembly share this name, even when their
            // namespaces differ.
            Type type = typeof(BaseContext<>).Assembly.GetTypes().Single(t => t.Name == contextName);

            // As DbContext does: OnModelCreating adds the maps, and every DbSet type enters the
            // model under the set's name.
            var builder = new DbModelBuilder();
            // No constructor runs, so nothing connects or reads configuration; this works only as
            // long as OnModelCreating uses no field that a constructor would set.
            object context = FormatterServices.GetUninitializedObject(type);
            type.GetMethod("OnModelCreating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(context, new object[] { builder });
            // Mirrors DbContext's convention: each DbSet<T> property registers T and names its
            // entity set after the property, so a set name clash or a mapping error shows up here.
            foreach (PropertyInfo set in type.GetProperties().Where(p => p.PropertyType.IsGenericType
                                                                      && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>)))
            {
                object entity = typeof(DbModelBuilder).GetMethod("Entity")
                    .MakeGenericMethod(set.PropertyType.GetGenericArguments()[0]).Invoke(builder, null);
                entity.GetType().GetMethod("HasEntitySetName").Invoke(entity, new object[] { set.Name });
            }

            // Build takes the provider info instead of a connection, and Compile checks the
            // mappings; any exception fails the theory case for that context.
            DbCompiledModel model = builder.Build(SqlServer2008).Compile();
            Assert.NotNull(model);
        }

        /// <summary>
        /// Assert.Throws&lt;Exception&gt; needs exactly Exception, not a subclass, so the guard
        /// must throw the base type for the test to pass.
        /// </summary>
        [Fact]
        public void DeleteMessageRefusesAMessageThatIsNoLongerPending()
        {
            using (var repository = new NCTSMessageRepository())
            {
                var sent = new NCTSMessage { MessageStatus = (byte)NCTSMessageStatus.MSG_SENT };
                var ex = Assert.Throws<Exception>(() => repository.DeleteMessage(sent));
                Assert.Contains("Brisanje nije moguće", ex.Message);
            }
        }

        /// <summary>
        /// The same deletion meets two guards: a declaration in status "015" refuses it with
        /// WarningException, and a draft in status "000" refuses to delete its only house
        /// consignment with a plain Exception, leaving that consignment in the collection.
        /// </summary>
        [Fact]
        public void HouseConsignmentDeleteIsRefusedBySentStatusAndForTheOnlyConsignment()
        {
            using (var repository = new DeclarationRepository())
            {
                var sent = new Declaration { DID = 5, StatusID = "015" };
                sent.DeclHouseConsignments.Add(new DeclHouseConsignment { DHCID = 51, DID = 5, SequenceNumber = 1 });
                sent.DeclHouseConsignments.Add(new DeclHouseConsignment { DHCID = 52, DID = 5, SequenceNumber = 2 });
                // Attaching adds the graph to the context as unchanged entities, which is why the
                // guard can find the declaration and its consignments without any query.
                repository.AttachDelaration(sent);
                var refused = Assert.Throws<WarningException>(() => repository.DeleteHouseConsignment(5, 52));
                Assert.Contains("Brisanje nije moguće", refused.Message);

                var draft = new Declaration { DID = 6, StatusID = "000" };
                draft.DeclHouseConsignments.Add(new DeclHouseConsignment { DHCID = 61, DID = 6, SequenceNumber = 1 });
                repository.AttachDelaration(draft);
                var only = Assert.Throws<Exception>(() => repository.DeleteHouseConsignment(6, 61));
                Assert.Contains("jedinu pošiljku", only.Message);
                Assert.Single(draft.DeclHouseConsignments);
            }
        }

        /// <summary>
        /// Status "007" is set after creation, so Save has to refuse it because of the status
        /// itself before anything is written.
        /// </summary>
        [Fact]
        public void ArrivalNoticeSaveIsRefusedOutsideTheEditableStatuses()
        {
            using (var repository = new DeclarationArrivalRepository())
            {
                DeclarationArrival notice = repository.CreateDeclarationArrival();
                notice.StatusID = "007";
                var ex = Assert.Throws<Exception>(() => repository.Save());
                Assert.Contains("Snimanje nije moguće", ex.Message);
            }
        }

        /// <summary>
        /// A DAID of 0 counts as unsaved even though DID already points at a declaration, so
        /// InsertOrUpdate must mark the notice Added rather than Modified.
        /// </summary>
        [Fact]
        public void InsertOrUpdateAddsAnUnsavedArrivalNoticeThatAlreadyNamesItsDeclaration()
        {
            using (var repository = new DeclarationArrivalRepository())
            {
                var notice = new DeclarationArrival { DAID = 0, DID = 5, StatusID = "000" };
                repository.InsertOrUpdate(notice);
                var context = (DbContext)typeof(DeclarationArrivalRepository)
                    .GetField("_context", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(repository);
                Assert.Equal(EntityState.Added, context.Entry(notice).State);
            }
        }
        [Fact]
        public void DeclarationsMadeByTheFactoryNewFromND015AAndFromJCIsPassTheContextsValidation()
        {
            ArrivalTests.SignIn();
            // The file stands in for an ND015A draft with just enough elements for the DraftND015
            // mode; it is deleted as soon as the factory has read it, before any validation runs.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<ND015A><Header><DeclarationType>T1</DeclarationType></Header><Principal/>" +
                "<Itinerary><RoutingCountryCode>HR</RoutingCountryCode></Itinerary><CustomsOfficeDeparture/><CustomsOfficeDestination/>" +
                "<Guarantee><Type>1</Type><GuaranteeReference><GRN>24RS1</GRN></GuaranteeReference></Guarantee>" +
                "<GoodsItem><Document><Type>N380</Type></Document><Packages><Kind>CT</Kind></Packages></GoodsItem></ND015A>");
            var declarations = new[]
            {
                new DeclarationFactory(DocumentCreationMode.New).CreateDeclaration(),
                new DeclarationFactory(DocumentCreationMode.DraftND015, path).CreateDeclaration(),
                new DeclarationFactory(DocumentCreationMode.New).CreateDeclaration(new List<Deklaracija> { ArrivalTests.Jci("A1", 10, 1, "Čaše", "Kupac") }, false)
            };
            File.Delete(path);

            foreach (Declaration declaration in declarations)
            {
                // As the editor adds a new declaration before its first save.
                using (var repository = new DeclarationRepository())
                {
                    // Adding the graph to the context lets GetValidationErrors validate every
                    // tracked entity of the declaration without a save.
                    repository.AddNewDelaration(declaration);
                    var context = (DbContext)typeof(DeclarationRepository)
                        .GetField("_context", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(repository);
                    // Projecting each error to Type.Property makes a failing Empty list exactly
                    // which entity property broke validation.
                    Assert.Empty(context.GetValidationErrors().SelectMany(r => r.ValidationErrors
                        .Select(e => r.Entry.Entity.GetType().Name + "." + e.PropertyName)));
                }
            }
        }
    }
}
