using Velvator.ECCGW;
using System;
using System.ComponentModel;
using Velvator.Shared;
namespace Velvator.ECCGW
{
    /// <summary>
    /// KLasa za dohvatanje svih poruka koje su dostupne na GW
    /// </summary>
    public class ECCGWManager
    {
        private ECCGWClientBase _client;
        private BackgroundWorker _backgroundWorker = new BackgroundWorker();
        /// <summary>
        /// One worker per manager, so at most one exchange with the gateway runs at a time for this
        /// client.
        /// </summary>
        public ECCGWManager(ECCGWClientBase client)
        {
            _client = client;
            _backgroundWorker.DoWork += new DoWorkEventHandler(_backgroundWorker_DoWork);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorker_RunWorkerCompleted);
        }

        public Action<string> DataExchangeCompleted { get; set; }

        /// <summary>
        /// Da li trenutno radi razmena sa GW
        /// </summary>
        public bool IsWorking
        {
            get
            {
                return _backgroundWorker != null && _backgroundWorker.IsBusy;
            }
        }

        /// <summary>
        /// Pokretanje razmene poruka sa GW u pozadini
        /// </summary>
        public void StartDataExchange()
        {
            // A second start while busy is silently ignored instead of throwing from
            // RunWorkerAsync.
            if (_backgroundWorker.IsBusy) return;
            _backgroundWorker.RunWorkerAsync();
        }

        private void StartDataExchangeInternal()
        {
            _client.ExchangeData();
        }

  
        /// <summary>
        /// Runs on a pool thread; anything the client raises from here must marshal to the UI
        /// itself.
        /// </summary>
        void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            StartDataExchangeInternal();
        }

        /// <summary>
        /// Fires on the thread that started the worker: "END", or the error that stopped
        /// ExchangeData before the client could end the exchange.
        /// </summary>
        void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (DataExchangeCompleted != null) DataExchangeCompleted(e.Error == null ? "END" : e.Error.GetInnerExceptionMessage());
        }
    }
}
