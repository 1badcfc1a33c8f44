/*
 * Periodically checks the timestamp stored for the current client number against the one held in
 * ApplicationContext, using a BackgroundWorker driven by a 20-second repeating timer. StartChecker
 * calls DeleteClientNo for the client, runs one check at once and then starts the timer, whose
 * ticks queue further checks. Each check publishes a ClientCheckerEvent message when the
 * timestamps differ and then stores UpdateClient's result as the new ClientTS, so the next tick
 * compares against that value.
 */
using System;
using System.Timers;
using Velvator.Data;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using System.ComponentModel;

namespace Velvator.Shared
{
    public class ClientNoChecker
    {
        /// <summary>
        /// Created lazily by Current; the public constructor can still make separate instances.
        /// </summary>
        private static ClientNoChecker _clientNoChecker;   
        private BackgroundWorker _backgroundWorker = new BackgroundWorker();
        private Timer _exchangeTimer;
        private readonly IEventAggregator _eventAggregator;

        public static ClientNoChecker Current
        {
            get
            {
                if (_clientNoChecker == null)
                    _clientNoChecker = new ClientNoChecker();
                return _clientNoChecker;
            }
        }

        public ClientNoChecker()
        {
            _backgroundWorker.DoWork+=new DoWorkEventHandler(_backgroundWorker_DoWork);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorker_RunWorkerCompleted);
            _eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
        }

        private void InitializeTimer()
        {
            // The interval is 20000 ms and AutoReset is on, so Elapsed repeats until StopChecker.
            _exchangeTimer = new Timer(20000);
            _exchangeTimer.AutoReset = true;
            _exchangeTimer.Elapsed += CheckClientAsync;
        }

        public void StartChecker()
        {
            // The timer is built on the first start only, so later starts reuse it and do not
            // attach a second Elapsed handler.
            if (_exchangeTimer == null)
                InitializeTimer();

            ResetClient();

            // Runs the first check immediately instead of waiting for the first tick.
            _backgroundWorker.RunWorkerAsync();
            _exchangeTimer.Start();
        }

        public void StopChecker()
        {
            // Needs a prior StartChecker call, because the timer is only created there.
            _exchangeTimer.Stop();
        }

        private void CheckClientAsync(object sender, ElapsedEventArgs e)
        {
            _backgroundWorker.RunWorkerAsync();
        }

        private void ResetClient()
        {
            try
            {
                using (var repo = new ClientCheckRepository())
                {
                    repo.DeleteClientNo(ApplicationContext.Current.ClientNo);
                }
            }
            catch (Exception)
            {

            }
        }

        private void CheckClient()
        {
            try
            {
                using (var repo = new ClientCheckRepository())
                {
                    // CompareTS dereferences both arrays, so a null timestamp throws and the empty
                    // catch ends the check without updating ClientTS.
                    var ts = repo.CheckClientNo(ApplicationContext.Current.ClientNo);

                    var isSame = CompareTS(ts, ApplicationContext.Current.ClientTS);

                    if (!isSame)
                    {
                        _eventAggregator.GetEvent<ClientCheckerEvent>().Publish("Greška pri autorizaciji klijenta!");
                    }

                    // This runs whether or not the timestamps matched.
                    ApplicationContext.Current.ClientTS = repo.UpdateClient(ApplicationContext.Current.ClientNo);
                }
            }
            catch (Exception)
            {

            }
        }

        private bool CompareTS(byte[] ts1, byte[] ts2)
        {
            // Arrays of different length return false before the loop. Otherwise bytes are
            // compared in order, so {1,2} against {1,3} returns false at index 1.
            if (ts1.Length != ts2.Length)
            {
                return false;
            }
            else
            {
                int i = 0;
                foreach (var p in ts1)
                {
                    if (p != ts2[i])
                        return false;
                    i++;
                }
                return true;
            }
        }

        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            CheckClient();
        }
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
          
        }
    }
}
