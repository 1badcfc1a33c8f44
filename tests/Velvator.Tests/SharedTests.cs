/*
 * Checks two shared helpers: that WorkspaceViewModel's refresh methods raise CanExecuteChanged on
 * the derived model's commands plus one all-properties PropertyChanged, and which sample strings
 * StringChecker.CheckCaracters accepts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using Velvator.Shared;
using Xunit;

namespace Velvator.Tests
{
    public class SharedTests
    {
        public class CommandsModel : WorkspaceViewModel
        {
            public CommandsModel()
            {
                SaveCommand = new RelayCommand(Save, CanSave);
                OpenCommand = new RelayCommand<string>(Open);
            }

            public RelayCommand SaveCommand { get; set; }

            public RelayCommand<string> OpenCommand { get; set; }

            /// <summary>
            /// Left null, so the refresh also runs over a command property with no value.
            /// </summary>
            public RelayCommand UnsetCommand { get; set; }

            private void Save()
            {
            }

            private bool CanSave()
            {
                return true;
            }

            private void Open(string name)
            {
            }
        }

        [Fact]
        public void WorkspaceViewModelRefreshesItsCommandsAndAllItsFields()
        {
            var model = new CommandsModel();
            var raised = new List<string>();
            model.SaveCommand.CanExecuteChanged += (s, e) => raised.Add("Save");
            model.OpenCommand.CanExecuteChanged += (s, e) => raised.Add("Open");
            var changed = new List<string>();
            model.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            model.RefreshCommandsCanExecute();
            model.RefreshAllFields();

            // Sorted before comparing, so the order in which the commands are raised does not
            // matter; exactly one event per set command is expected.
            Assert.Equal(new[] { "Open", "Save" }, raised.ToArray().OrderBy(n => n));
            // One notification with an empty property name, which WPF bindings read as all
            // properties changed.
            Assert.Equal(new[] { "" }, changed);
        }

        [Fact]
        public void StringCheckerAcceptsSerbianLatinLettersOnly()
        {
            // Per these asserts, the Serbian Latin sample and the empty string give false, while
            // text with ü or in Cyrillic gives true.
            Assert.False(StringChecker.CheckCaracters("Šđčćž ŠĐČĆŽ abc 123"));
            Assert.False(StringChecker.CheckCaracters(""));
            Assert.True(StringChecker.CheckCaracters("Müller"));
            Assert.True(StringChecker.CheckCaracters("Љубљана"));
        }
    }
}
