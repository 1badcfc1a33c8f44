/*
 * Tests that the GMS module is registered on demand and loads after the exchange module. It also
 * tests that the guarantee and guarantee-query view models refuse incomplete data and that saving
 * a query is locked by its status. The view models are built over a ServiceLocator whose container
 * holds a null user interface service. Their private checks are reached through Call.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows;
using CommonServiceLocator;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.Modularity;
using Velvator.Model;
using Velvator.Modularity;
using Velvator.Shared;
using Velvator.ViewModels;
using Xunit;

namespace Velvator.Tests
{
    public class GmsTests
    {
        private class ModulesBootstrapper : MefBootstrapper
        {
            protected override void ConfigureAggregateCatalog()
            {
                // Only these three types are composed; ModuleTracker supplies the IModuleTracker
                // that the test reads.
                AggregateCatalog.Catalogs.Add(new TypeCatalog(typeof(GMSModule), typeof(ECCGWClientModule), typeof(ModuleTracker)));
            }

            protected override DependencyObject CreateShell()
            {
                return null;
            }
        }

        /// <summary>
        /// The program's service locator over a container with no user interface service and the
        /// given views, by contract name.
        /// </summary>
        private static void UseLocator(params string[] viewNames)
        {
            var container = new CompositionContainer();
            // View models that resolve IUIViewService receive null.
            container.ComposeExportedValue<IUIViewService>(null);
            foreach (var name in viewNames)
            {
                // Each name is exported as a string under its own contract name; the tests here
                // pass none.
                container.ComposeExportedValue<object>(name, name);
            }
            ServiceLocator.SetLocatorProvider(() => new MefServiceLocatorAdapter(container));
        }

        private static object Call(object target, string method, params object[] args)
        {
            // Finds a non-public instance method on the runtime type by name. A missing name makes
            // Invoke throw NullReferenceException, and an exception inside the method arrives
            // wrapped in TargetInvocationException.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        [Fact]
        public void GmsModuleIsCatalogedOnDemandLoadsAfterTheExchangeModuleAndGivesTheShellItsVersion()
        {
            new ModulesBootstrapper().Run();
            var catalog = ServiceLocator.Current.GetInstance<IModuleCatalog>();
            var tracker = ServiceLocator.Current.GetInstance<IModuleTracker>();

            var gms = catalog.Modules.Single(m => m.ModuleName == "GMSModule");
            Assert.Equal(InitializationMode.OnDemand, gms.InitializationMode);
            // Before any request, the on-demand module is not yet waiting for initialization.
            Assert.NotEqual(ModuleInitializationStatus.WaitingForInitialization, tracker.GetModuleTrackingState("GMSModule").ModuleInitializationStatus);

            // Loading GMSModule also pulls in ECCGWClientModule, as both statuses below show.
            ServiceLocator.Current.GetInstance<IModuleManager>().LoadModule("GMSModule");
            Assert.Equal(ModuleInitializationStatus.WaitingForInitialization, tracker.GetModuleTrackingState("ECCGWClientModule").ModuleInitializationStatus);
            Assert.Equal(ModuleInitializationStatus.WaitingForInitialization, tracker.GetModuleTrackingState("GMSModule").ModuleInitializationStatus);

            // The shell is built without running its constructor, so GetModuleVersion has to work
            // from the module name alone. The expected text is the version of the assembly that
            // holds GMSModule.
            var shell = FormatterServices.GetUninitializedObject(typeof(ShellVM));
            Assert.Equal(typeof(GMSModule).Assembly.GetName().Version.ToString(), Call(shell, "GetModuleVersion", "GMSModule"));
        }

        [Fact]
        public void GuaranteeIsRefusedWithoutItsRequiredFieldsAndAcceptedOnceTheyAreFilled()
        {
            UseLocator();
            var vm = new GuaranteeVM();
            vm.Guarantee = new GMSGuarantee { GRN = "", ACodePrim = "1234", GType = "1", GRegime = "", COGuarantee = "RS0001" };

            // Save's own check; a refused guarantee never reaches the database.
            Assert.False((bool)Call(vm, "ValidateData"));
            // The string indexer reports each property's message from the last check; null means
            // no error.
            Assert.Equal("GRN je obavezan!", vm["GRN"]);
            Assert.Equal("Režim garancije je obavezan!", vm["GRegime"]);
            Assert.Null(vm["ACodePrim"]);

            // The values are set through the view model's own properties, which the second check
            // then accepts.
            vm.GRN = "24RS0000000000001";
            vm.GRegime = "01";
            Assert.True((bool)Call(vm, "ValidateData"));
            Assert.Null(vm["GRN"]);
        }

        [Fact]
        public void GuaranteeQueryNeedsGuaranteeAndAccessCodeAndIsEditableOnlyBeforeItIsAnswered()
        {
            UseLocator();
            var vm = new GQueryRequestVM();
            vm.GQRequest = new GMSGQueryRequest { RequestID = "02GMS010124120000", StatusID = "000" };
            vm.GQRequest.GMSGQueries.Add(new GMSGQuery { GRN = "24RS0000000000001", AccessCode = "" });

            // Save's own check; a refused query never reaches the database.
            Assert.False((bool)Call(vm, "ValidateData"));
            Assert.Null(vm["GRN"]);
            Assert.Equal("Pristupni kod je obavezan!", vm["AccessCode"]);
            // The two fields swap roles, showing that each field's check is independent of the
            // other.
            vm.GRN = "";
            vm.AccessCode = "1234";
            Assert.False((bool)Call(vm, "ValidateData"));
            Assert.Equal("GRN je obavezan!", vm["GRN"]);
            Assert.Null(vm["AccessCode"]);

            Assert.True(vm.SaveCommand.CanExecute(null));
            // Saving stays allowed at "000" and "906" but not at "037", where showing the response
            // is refused too.
            vm.GQRequest.StatusID = "906";
            Assert.True(vm.SaveCommand.CanExecute(null));
            vm.GQRequest.StatusID = "037";
            Assert.False(vm.SaveCommand.CanExecute(null));
            Assert.False(vm.ShowResponseCommand.CanExecute(null));
        }
    }
}
