using System;
using System.ComponentModel.Composition;
using System.Timers;
using Microsoft.Practices.Prism.Events;
using Velvator.Shared;
using Velvator.ViewModels;

namespace Velvator.ECCGW
{
    /// <summary>
    /// The exchange with the gateway that the shell's data-exchange area runs: NCTSClient through
    /// ECCGWManager, once when started and then on every interval (in minutes) until stopped.
    /// A run that reports no error counts as connected.
    /// </summary>
    [Export(typeof(IDataExchangeService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DataExchangeService : IDataExchangeService
    {
        private readonly IUIViewService _uiService;
        private readonly ECCGWManager _manager;
        private readonly Timer _timer = new Timer();
        private int _errorsCount;
        private int _exchangeInterval;

        [ImportingConstructor]
        public DataExchangeService(IEventAggregator eventAggregator, IUIViewService uiService)
        {
            _uiService = uiService;
            _manager = new ECCGWManager(new NCTSClientFactory().CreateECCClient());
            _manager.DataExchangeCompleted = ExchangeCompleted;
            _timer.Elapsed += (sender, e) => _manager.StartDataExchange();
            ExcahangeInterval = 5;
            eventAggregator.GetEvent<DataExchangeEvent>().Subscribe(DataExchangeStatusChanged);
        }

        public event EventHandler ConnectionStatusChanged;

        public string WebServiceURL { get; set; }

        public int ExcahangeInterval
        {
            get { return _exchangeInterval; }
            set
            {
                _exchangeInterval = value;
                _timer.Interval = value * 60000;
            }
        }

        public bool IsConnected { get; set; }

        public void StartDataExchange()
        {
            _timer.Start();
            _manager.StartDataExchange();
        }

        public void StopDataExchange()
        {
            _timer.Stop();
            IsConnected = false;
            ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        public int GetErrorsCount()
        {
            return _errorsCount;
        }

        /// <summary>
        /// The errors are written to the exchange log, which the log view shows.
        /// </summary>
        public void ShowErrors()
        {
            _uiService.ShowDialogView<NCTSLogVM>(ViewNames.NCTSLogView, new NCTSLogVM(), ViewPosition.OwnerCenter, ViewLayout.FullScreen, 0, 0);
        }

        /// <summary>
        /// Counts the errors of the current run; START begins a new count.
        /// </summary>
        private void DataExchangeStatusChanged(DataExchangeArgs e)
        {
            if (e.EventCode == "START")
            {
                _errorsCount = 0;
            }
            else if (e.EventCode == "Error")
            {
                _errorsCount++;
                ApplicationContext.Current.NCTSLog += " ->  " + e.EventName + "\r\n ->  Opis greške: " + e.Parameters + "\r\n";
            }
        }

        /// <summary>
        /// A message other than "END" is the error that stopped the run.
        /// </summary>
        private void ExchangeCompleted(string message)
        {
            if (message != "END")
            {
                DataExchangeStatusChanged(new DataExchangeArgs { EventCode = "Error", EventName = "Prekid razmene", Parameters = message });
            }
            IsConnected = _errorsCount == 0;
            ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
