extern alias settings;

using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Threading;
using settings::Velvator.ViewModels;
using Xunit;

namespace Velvator.Tests
{
    /// <summary>
    /// The settings program keeps its connection in connections.config beside the program, so the
    /// test writes one there and puts back whatever was there before.
    /// </summary>
    public class SettingsTests : IDisposable
    {
        private readonly string _config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "connections.config");
        private readonly string _saved;

        public SettingsTests()
        {
            _saved = File.Exists(_config) ? File.ReadAllText(_config) : null;
        }

        public void Dispose()
        {
            if (_saved == null)
            {
                File.Delete(_config);
            }
            else
            {
                File.WriteAllText(_config, _saved);
            }
        }

        private static void RunQueuedWork()
        {
            var frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => frame.Continue = false));
            Dispatcher.PushFrame(frame);
        }

        [Fact]
        public void LoadedViewShowsTheSavedConnectionAndAimsTheAdminActionsAtItsServer()
        {
            File.WriteAllText(_config,
                "<connectionStrings><add name=\"Other\" connectionString=\"Data Source=x\" />" +
                "<add name=\"VelvatorDatabase\" connectionString=\"Data Source=SRV\\SQL;Initial Catalog=VelvatorNCTS;User ID=sa;Password=p1\" providerName=\"System.Data.SqlClient\" />" +
                "</connectionStrings>");
            var vm = new DBSetupVM();

            vm.ViewLoadedCommand.Execute(null);
            RunQueuedWork();

            Assert.Equal("SRV\\SQL", vm.DBServerName);
            Assert.Equal("VelvatorNCTS", vm.DBName);
            Assert.Equal("sa", vm.DBUserName);
            // Attach, backup and restore run on master of the same server with the same account.
            var master = new SqlConnectionStringBuilder((string)typeof(DBSetupVM)
                .GetProperty("ConnStringMaster", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vm, null));
            Assert.Equal("SRV\\SQL", master.DataSource);
            Assert.Equal("master", master.InitialCatalog);
            Assert.Equal("p1", master.Password);
        }
    }
}
