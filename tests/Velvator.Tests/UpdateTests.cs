/*
 * Runs Updater against a throwaway package folder and checks what it copies and reports. The
 * constructor builds the installed program under app, with its Modules and XSLT folders, beside
 * the package's files, modules and xslt source folders, then makes the package folder the working
 * directory. WritePackage fills the package, Run starts the update and records its progress and
 * abort messages, and Dispose puts the working directory back and deletes the whole tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Velvator.Update;
using Xunit;

namespace Velvator.Tests
{
    /// <summary>
    /// The updater reads updatelist.xml and its package folders from the working directory, so
    /// each test runs in a package folder of its own.
    /// </summary>
    public class UpdateTests : IDisposable
    {
        private readonly string _oldDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// The N format gives the GUID as 32 digits without hyphens, and xUnit creates a new
        /// instance for each test, so every test gets a folder of its own.
        /// </summary>
        private readonly string _package = Path.Combine(Path.GetTempPath(), "upd-" + Guid.NewGuid().ToString("N"));
        private readonly string _app;
        private readonly List<string> _messages = new List<string>();
        private string _abort;

        public UpdateTests()
        {
            _app = Path.Combine(_package, "app");
            Directory.CreateDirectory(Path.Combine(_app, "Modules"));
            Directory.CreateDirectory(Path.Combine(_app, "XSLT"));
            foreach (var dir in new[] { "files", "modules", "xslt" })
            {
                Directory.CreateDirectory(Path.Combine(_package, dir));
            }
            // Set last: from here on updatelist.xml and the package folders are found by relative
            // paths.
            Environment.CurrentDirectory = _package;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _oldDirectory;
            // The working directory is restored first so the tree being deleted is no longer the
            // process's current folder.
            Directory.Delete(_package, true);
        }

        private void WritePackage(string type)
        {
            // One entry in each section, each matched by a file in the package folder of the same
            // kind, so every copy can be checked.
            File.WriteAllText("updatelist.xml",
                "<Update Type=\"" + type + "\"><AppFiles><File>Velvator.Data.dll</File></AppFiles>" +
                "<ModuleFiles><File module=\"0\">Velvator.NCTS.dll</File></ModuleFiles>" +
                "<XSLTFiles><File>CC015C.xslt</File></XSLTFiles></Update>");
            File.WriteAllText(Path.Combine("files", "Velvator.Data.dll"), "new data");
            File.WriteAllText(Path.Combine("modules", "Velvator.NCTS.dll"), "new module");
            File.WriteAllText(Path.Combine("xslt", "CC015C.xslt"), "new xslt");
        }

        private void Run(bool updateDatabaseAndCodeLists = false)
        {
            // The install path as the registry gives it, with no closing separator.
            var updater = new Updater("", _app, null, updateDatabaseAndCodeLists, updateDatabaseAndCodeLists);
            // Progress is kept as type:message, the form the asserts match against.
            updater.ProgressMessageRaise = (message, type) => _messages.Add(type + ":" + message);
            updater.AbortUpdate = message => _abort = message;
            updater.StartUpdate();
        }

        [Fact]
        public void ListedFilesModulesAndXsltAreCopiedIntoTheInstalledProgram()
        {
            WritePackage("4");
            File.WriteAllText(Path.Combine(_app, "Velvator.Data.dll"), "old data");
            File.WriteAllText(Path.Combine(_app, "Modules", "Velvator.NCTS.dll"), "old module");

            Run();

            Assert.Null(_abort);
            Assert.Equal("new data", File.ReadAllText(Path.Combine(_app, "Velvator.Data.dll")));
            Assert.Equal("new module", File.ReadAllText(Path.Combine(_app, "Modules", "Velvator.NCTS.dll")));
            Assert.Equal("new xslt", File.ReadAllText(Path.Combine(_app, "XSLT", "CC015C.xslt")));
            Assert.Equal("UpdateEnd:Ažuriranje završeno!", _messages.Last());
        }

        [Fact]
        public void TypeFourUpdateStopsBeforeCopyingWhenAListedFileIsNotInstalled()
        {
            WritePackage("4");
            // Only the module is installed; Velvator.Data.dll is not.
            File.WriteAllText(Path.Combine(_app, "Modules", "Velvator.NCTS.dll"), "old module");

            Run();

            Assert.StartsWith("Ne postoje fajlovi koje je potrebno ažurirati!", _abort);
            // Nothing is reported and the installed module keeps its old content, so the check
            // runs before any file is copied.
            Assert.Empty(_messages);
            Assert.False(File.Exists(Path.Combine(_app, "Velvator.Data.dll")));
            Assert.Equal("old module", File.ReadAllText(Path.Combine(_app, "Modules", "Velvator.NCTS.dll")));
        }

        [Fact]
        public void APackageWithoutDatabaseScriptsLogsItAndGoesOnToTheCodeListsAndTheEnd()
        {
            // Type 1 with the database and code list flags set, in a package that holds no
            // database scripts.
            WritePackage("1");

            Run(true);

            Assert.Contains("ItemStart:CODELISTS", _messages);
            Assert.Equal("UpdateEnd:Ažuriranje završeno, postoje greške!", _messages.Last());
        }
    }
}
