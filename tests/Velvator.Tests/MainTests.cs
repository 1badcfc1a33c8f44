/*
 * Tests the main module's composition, sign-in and code-list import. The login and home view
 * models and the sign-in service come from a MEF TypeCatalog. The login outcome travels as a
 * LoginCompletedEvent string, while ApplicationContext.Current records the signed-in user.
 * Guarantee types are read by a private SettingsVM method without building its window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using GalaSoft.MvvmLight;
using Microsoft.Practices.Prism.Events;
using Velvator.Authentication;
using Velvator.Model;
using Velvator.Shared;
using Velvator.ViewModels;
using Xunit;

namespace Velvator.Tests
{
    public class MainTests
    {
        /// <summary>
        /// Accepts one user name and password, fails on "kvar" as a database error would; the
        /// logout is the program's own.
        /// </summary>
        private class OneUserService : AuthenticationService, IAuthenticationService
        {
            public new bool Login(ILoginParameters parameters)
            {
                return Login(parameters.UserName, parameters.Password);
            }

            public new bool Login(string userName, string password)
            {
                if (userName == "kvar")
                {
                    // The test expects the view model to show the inner exception's message, not
                    // the outer one.
                    throw new InvalidOperationException("spoljni", new InvalidOperationException("Baza nije dostupna"));
                }
                if (userName != "marko" || password != "tajna")
                {
                    return false;
                }
                // The base's LoginCompleted is what signs the user in; afterwards
                // ApplicationContext.Current.User has a full name built from the first and last
                // name.
                LoginCompleted(new AuthenticatedUser { UserName = "marko", FirstName = "Marko", LastName = "Marković", Roles = new[] { "0000" } });
                return true;
            }
        }

        [Fact]
        public void ViewsFindTheirViewModelsAndLoginGetsTheProgramsSignInService()
        {
            // The catalog takes the main module's parts by type: the views and most view models
            // need WPF, which Mono lacks (DBSetupVM among them: its export is read from its attribute).
            var container = new CompositionContainer(new TypeCatalog(typeof(LoginVM), typeof(HomeVM), typeof(AuthenticationService)));
            container.ComposeExportedValue<IEventAggregator>(new EventAggregator());

            Assert.IsType<LoginVM>(container.GetExportedValue<ViewModelBase>("LoginVM"));
            // This is checked right after LoginVM is composed, because composing it is expected to
            // put the program's own sign-in service into ApplicationContext.
            Assert.IsType<AuthenticationService>(ApplicationContext.Current.Authentication);
            Assert.IsType<HomeVM>(container.GetExportedValue<ViewModelBase>("HomeVM"));
            // DBSetupVM isn't composed; its Export attribute is read directly, leaving out
            // inherited attributes.
            Assert.Contains(typeof(DBSetupVM).GetCustomAttributes(typeof(ExportAttribute), false).Cast<ExportAttribute>(),
                e => e.ContractName == "DBSetupVM" && e.ContractType == typeof(ViewModelBase));
        }

        [Fact]
        public void LoginTellsTheShellItsOutcomeAndSignsTheUserInAndLogoutSignsTheUserOut()
        {
            var aggregator = new EventAggregator();
            var outcomes = new List<string>();
            aggregator.GetEvent<LoginCompletedEvent>().Subscribe(outcomes.Add);
            // The view model is built directly over OneUserService, so each run of LoginCommand
            // reaches its Login.
            var login = new LoginVM(aggregator, new OneUserService());

            login.UserName = "marko";
            login.Password = "pogresna";
            login.LoginCommand.Execute(null);
            Assert.Equal(new[] { "Invalid" }, outcomes);
            Assert.Equal("Neispravno korisničko ime ili lozinka!", login.Message);

            login.UserName = "kvar";
            login.LoginCommand.Execute(null);
            Assert.Equal("Error", outcomes[1]);
            Assert.Equal("Baza nije dostupna", login.Message);

            login.UserName = "marko";
            login.Password = "tajna";
            login.LoginCommand.Execute(null);
            Assert.Equal("Ok", outcomes[2]);
            Assert.Equal("", login.Message);
            Assert.True(ApplicationContext.Current.User.IsAuthenticated);
            Assert.Equal("Marko Marković", ApplicationContext.Current.User.FullName);

            // The program's database is not set up here: the logout's update fails after the
            // session has ended.
            var strings = ConfigurationManager.ConnectionStrings;
            // The connection string collection is read-only once loaded, and clearing its private
            // bReadOnly flag allows the edit. On a runtime without that field, the
            // null-conditional skips SetValue and the collection stays read-only.
            typeof(ConfigurationElementCollection).GetField("bReadOnly", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(strings, false);
            strings.Remove("VelvatorDatabase");
            // An empty connection string under the SqlClient provider makes the logout's update
            // fail; the change stays in the process for later tests.
            strings.Add(new ConnectionStringSettings("VelvatorDatabase", "", "System.Data.SqlClient"));
            Assert.ThrowsAny<Exception>(() => ApplicationContext.Current.Authentication.Logout("marko"));
            // The user is signed out even though Logout threw.
            Assert.False(ApplicationContext.Current.User.IsAuthenticated);
        }

        [Fact]
        public void CodeListImportReadsAGuaranteeTypeListKeepingOnlyItsValidRecords()
        {
            string path = Path.GetTempFileName();
            // The records are flat siblings under the root. The first is valid and has a Regime,
            // the second's ValidTo is already past, and the third repeats code 0, so only the
            // first is expected back.
            File.WriteAllText(path, "<GuaranteeTypes>"
                + "<GuaranteeType>0</GuaranteeType><Description>Oslobođenje</Description><Regime>T</Regime><ValidFrom>2001-01-01</ValidFrom><ValidTo>2999-01-01</ValidTo>"
                + "<GuaranteeType>1</GuaranteeType><Description>Istekla</Description><ValidFrom>2001-01-01</ValidFrom><ValidTo>2002-01-01</ValidTo>"
                + "<GuaranteeType>0</GuaranteeType><Description>Ponovljena</Description><ValidFrom>2001-01-01</ValidFrom><ValidTo>2999-01-01</ValidTo>"
                + "</GuaranteeTypes>");
            try
            {
                // The reading part of "Uvoz šifarnika", past the file dialog; the window is not built.
                var types = (List<GuaranteeType>)typeof(SettingsVM).GetMethod("LoadGuaranteeTypes", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(FormatterServices.GetUninitializedObject(typeof(SettingsVM)), new object[] { path });

                GuaranteeType type = Assert.Single(types);
                // Code, Descr and Regime come from the GuaranteeType, Description and Regime
                // elements.
                Assert.Equal(new[] { "0", "Oslobođenje", "T" }, new[] { type.Code, type.Descr, type.Regime });
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
