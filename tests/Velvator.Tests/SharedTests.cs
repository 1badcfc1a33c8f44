using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism.Events;
using Velvator.Shared;
using Xunit;

namespace Velvator.Tests
{
    public class SharedTests
    {
        [Fact]
        public void LocationCodeDecodesToItsLocationIdAndAMadeUpCodeIsRefused()
        {
            // The activation code starts with the five-character location code; the dash that
            // the user may type inside it is dropped before decoding.
            // "02N7Z" is 123407 written in base 36, the form of the location code.
            var location = new SKGL.ValidateLocation { Key = "02-N7Z" };

            Assert.True(location.IsValid);
            Assert.Equal("123407", location.LocationID);

            var madeUp = new SKGL.ValidateLocation { Key = "AB-CDEF" };
            Assert.False(madeUp.IsValid);
            Assert.Equal("", madeUp.LocationID);
        }

        [Fact]
        public void DataExchangeEventReachesItsSubscriber()
        {
            var aggregator = new EventAggregator();
            var received = new List<DataExchangeArgs>();
            Action<DataExchangeArgs> handler = received.Add;
            aggregator.GetEvent<DataExchangeEvent>().Subscribe(handler);

            aggregator.GetEvent<DataExchangeEvent>().Publish(new DataExchangeArgs { EventCode = DataExchangeEventCodes.Start, MessageID = 7 });

            Assert.Single(received);
            Assert.Equal("START", received[0].EventCode);
            Assert.Equal(7, received[0].MessageID);
            GC.KeepAlive(handler);
        }

        public class CommandsModel : WorkspaceViewModel
        {
            public CommandsModel()
            {
                SaveCommand = new RelayCommand(Save, CanSave);
                OpenCommand = new RelayCommand<string>(Open);
            }

            public RelayCommand SaveCommand { get; set; }

            public RelayCommand<string> OpenCommand { get; set; }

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

            Assert.Equal(new[] { "Open", "Save" }, raised.ToArray().OrderBy(n => n));
            Assert.Equal(new[] { "" }, changed);
        }

        [Fact]
        public void InnerExceptionMessageIsTheInnermostOne()
        {
            var nested = new InvalidOperationException("Greška pri upisu.",
                new Exception("Wrapper", new ArgumentException("Vrednost je predugačka.")));

            Assert.Equal("Vrednost je predugačka.", nested.GetInnerExceptionMessage());
            Assert.Equal("Bez unutrašnje.", new Exception("Bez unutrašnje.").GetInnerExceptionMessage());
        }

        [Fact]
        public void StringCheckerAcceptsSerbianLatinLettersOnly()
        {
            Assert.False(StringChecker.CheckCaracters("Šđčćž ŠĐČĆŽ abc 123"));
            Assert.False(StringChecker.CheckCaracters(""));
            Assert.True(StringChecker.CheckCaracters("Müller"));
            Assert.True(StringChecker.CheckCaracters("Љубљана"));
        }
    }
}
