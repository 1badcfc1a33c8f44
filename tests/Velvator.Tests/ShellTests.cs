using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using CommonServiceLocator;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.Regions;
using Velvator.Modularity;
using Velvator.Shared;
using Velvator.ViewModels;
using Xunit;

// The program's ServiceLocator and ApplicationContext.Current are process-wide, and several test
// classes set them: the classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Velvator.Tests
{
    public class ShellTests
    {
        /// <summary>
        /// The program's start-up sequence (the Prism stand-in's MefBootstrapper) over the shell's
        /// own parts and MainModule, without the window: CreateShell gives no shell. The parts are
        /// named one by one because the assemblies also hold WPF views, which don't load here.
        /// </summary>
        private class HeadlessBootstrapper : MefBootstrapper
        {
            public readonly object DBSetupView = new object();

            protected override void ConfigureAggregateCatalog()
            {
                AggregateCatalog.Catalogs.Add(new TypeCatalog(typeof(MainModule), typeof(ModuleTracker), typeof(ShellVM)));
            }

            protected override void ConfigureContainer()
            {
                base.ConfigureContainer();
                Container.ComposeExportedValue<IUIViewService>(null);
                Container.ComposeExportedValue<object>("DBSetupView", DBSetupView);
            }

            protected override DependencyObject CreateShell()
            {
                return null;
            }
        }

        [Fact]
        public void ActivationCheckRefusesAMadeUpKeyAndLeavesTheProgramUnactivated()
        {
            new HeadlessBootstrapper().Run();
            ApplicationContext.Current.IsActivated = false;
            File.WriteAllText("actv.key", "00A1B-QWERT-ZXCVB-ASDFG-POIUY");
            try
            {
                typeof(AppInitializer).GetMethod("CheckActivation", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(new AppInitializer(), null);
            }
            finally
            {
                File.Delete("actv.key");
            }

            Assert.False(ApplicationContext.Current.IsActivated);
        }

        [Fact]
        public void StartGoesPastMissingLogistic2007SettingsToTheDatabaseCheckAndTheHomeGate()
        {
            var bootstrapper = new HeadlessBootstrapper();
            bootstrapper.Run();
            // The UI dispatcher is this test's thread, not one that an earlier test left.
            DispatcherHelper.Reset();
            DispatcherHelper.Initialize();
            ApplicationContext.Current.DBInitialized = true;
            ApplicationContext.Current.VelvatorDBInitialized = true;
            ApplicationContext.Current.Logistic2007ConnString = null;
            // A new machine: neither DBSetup.xml nor the "Velvator CM" key, the program's database
            // not yet set up, the Logistic 2007 database saved by its setup screen.
            var strings = ConfigurationManager.ConnectionStrings;
            typeof(ConfigurationElementCollection).GetField("bReadOnly", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(strings, false);
            strings.Remove("VelvatorDatabase");
            strings.Add(new ConnectionStringSettings("VelvatorDatabase", "", "System.Data.SqlClient"));
            strings.Remove("Logistic2007DB");
            strings.Add(new ConnectionStringSettings("Logistic2007DB", "Data Source=127.0.0.1,1;Initial Catalog=LM2007;Connect Timeout=1", "System.Data.SqlClient"));
            var shown = new List<object>();
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            regionManager.Regions[RegionNames.MainContentRegion] = new Region(view => shown.Add(view));
            var shell = (ShellVM)ServiceLocator.Current.GetInstance<ViewModelBase>("ShellVM");

            var messages = new List<string>();
            Action<string> record = message => messages.Add(message);
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<AppInitializedEvent>().Subscribe(record);
            var completed = new ManualResetEvent(false);
            var initializer = new AppInitializer();
            initializer.InitializationCompleted = message => completed.Set();

            initializer.StartInitialization();
            Assert.True(completed.WaitOne(TimeSpan.FromSeconds(30)));

            // The saved connection is taken, and both database checks run and find no database.
            Assert.Equal("Data Source=127.0.0.1,1;Initial Catalog=LM2007;Connect Timeout=1", ApplicationContext.Current.Logistic2007ConnString);
            Assert.False(ApplicationContext.Current.DBInitialized);
            Assert.False(ApplicationContext.Current.VelvatorDBInitialized);
            Assert.DoesNotContain(messages, m => m.StartsWith("Greška pri čitanju ConnString-a!"));
            Assert.Equal("COMPLETED", messages.Last());
            // Only the completion navigates: with no database the home gate shows its setup.
            Assert.Same(bootstrapper.DBSetupView, Assert.Single(shown));
            Assert.True(shell.IsSettingsActive);
            GC.KeepAlive(record);
        }
    }
}
