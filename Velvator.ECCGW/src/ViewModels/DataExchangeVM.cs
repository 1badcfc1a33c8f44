using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using Velvator.Shared;
using System.ServiceModel;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight.Command;
using CommonServiceLocator;
using System.Threading;
using GalaSoft.MvvmLight.Threading;
using Velvator.ECCGW;
using Microsoft.Practices.Prism.Events;
using System.Windows;
using Velvator.Model;
using Velvator.Data;

namespace Velvator.ViewModels
{
    public class DataExchangeVM : WorkspaceViewModel, IViewIdData
    {
        readonly IEventAggregator _eventAggregator;
        readonly IUIViewService _uiService;

        /// <summary>
        /// The client comes from the factory, so the concrete gateway implementation is chosen
        /// outside this view model.
        /// </summary>
        public DataExchangeVM(ECCClientFactoryBase clientFactory)
        {
          
            ECCGWManager = new ECCGWManager(clientFactory.CreateECCClient());
            InitializeCommands();

            // Resolved after the manager is built; SubscribeEventAggregator depends on these being
            // set.
            _eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
            SubscribeEventAggregator();
            ViewTitle = "Razmena poruka sa carinom";
        }

        /// <summary>
        /// Uspostavlja razmenu sa ECCGW serverom
        /// </summary>
        protected ECCGWManager ECCGWManager { get; set; }
       
        /// <summary>
        /// Metoda za startovanje razmene kada se aktivira view. Moze se uraditi putem eventa
        /// </summary>
        public RelayCommand ViewLoadedCommand{get;set;}
        private void InitializeCommands()
        {
            ViewLoadedCommand = new RelayCommand(ViewLoaded);
        }

        private void SubscribeEventAggregator()
        {
        }

       
        /// <summary>
        /// Da li se moze pokrenuti ponovo razmena
        /// </summary>
        public bool CanStartExchange
        {
            get
            {
                return !ECCGWManager.IsWorking;
            }
        }
        private string _certificateData;

        /// <summary>
        /// Podaci o sertifikatu
        /// </summary>
        public string CertificateData
        {
            get { return _certificateData; }
            set { _certificateData = value; RaisePropertyChanged("CertificateData"); }
        }
        #region Item View Members

        private string _viewTitle;

        /// <summary>
        /// View ID of the view that shows this VM - mora biti 
        /// </summary>
        public Guid ViewID { get; set; }

        /// <summary>
        /// Naslov koji se prikazuje u View se bindu
        /// </summary>
        public string ViewTitle
        {
            get { return _viewTitle; }
            set { _viewTitle = value; RaisePropertyChanged("ViewTitle"); }
        }

        private bool _forceScroll;
        public bool ForceScroll
        {
            get { return _forceScroll; }
            set { _forceScroll = value; RaisePropertyChanged("ForceScroll");}
        }

     
        #endregion


        /// <summary>
        /// Da li je razmena zavrsena. Da bi se promenio stejt ovog viewmodel-a
        /// </summary>
        protected bool IsExchangeFinished { get; set; }

 
        /// <summary>
        /// Delegat koji se poziva po zavrsetku razmene
        /// </summary>
        public Action ExchangeCompleted { get; set; }

        private ObservableCollection<NCTSMessageDataExchangeStatus> _messages;
        /// <summary>
        /// Kolekcija poruka koje se razmenjuju. Svaka razmena se stavlja u kolekciju
        /// I podaci se osvezavaju u tabeli
        /// </summary>
        public ObservableCollection<NCTSMessageDataExchangeStatus> Messages
        {
            get { return _messages; }
            set { _messages = value; RaisePropertyChanged("Messages"); }
        }

        private string _logMessage;
        public string LogMessage
        {
            get { return _logMessage; }
            // Each assignment also copies the full log into the shared application context, so
            // other views see the same text.
            set { _logMessage = value; ApplicationContext.Current.NCTSLog = _logMessage; RaisePropertyChanged("LogMessage"); }
        }

        /// <summary>
        /// Pokretanje razmene poruka u WB
        /// </summary>
        void StartDataExchange()
        {
            // Cleared before anything else so an "END" from a previous run cannot close this
            // dialog early.
            IsExchangeFinished = false;
            _eventAggregator.GetEvent<NCTSExchangeProgressEvent>().Publish(new DataExchangeArgs() { MessageCode = "START" });
            // Subscribed on every start and removed on the "END" event code, or at once when
            // certificate selection fails.
            _eventAggregator.GetEvent<DataExchangeEvent>().Subscribe(DataExchangeStatusChanged);

            // Without a usable certificate no exchange starts and the dialog is closed at once.
            if (!SelectCertificate())
            {
                _eventAggregator.GetEvent<DataExchangeEvent>().Unsubscribe(DataExchangeStatusChanged);
                IsExchangeFinished = true;
                ExchangeFinished("END");
            }
            else
            {
                // A fresh collection and empty log per run; Messages must be non-null before
                // events arrive, because the add and status handlers use it directly.
                Messages = new ObservableCollection<NCTSMessageDataExchangeStatus>();
                LogMessage = "";
                // Set before starting, so the completion callback is in place before the worker
                // can finish.
                ECCGWManager.DataExchangeCompleted = ExchangeFinished;
                ECCGWManager.StartDataExchange();
            }
        }
        #region SMART CARD


        void SelectCertificateExec()
        {
            SelectCertificate(true);
        }


        /// <summary>
        /// With changeCurrent false the picker opens only when no certificate is held yet;
        /// otherwise the current one is reused.
        /// </summary>
        bool SelectCertificate(bool changeCurrent = false)
        {
            bool retVal = true;
            //Ako nije imao sertifikat, uzimace prvi default
            if (XAdESSigner.Current.Certificate == null | changeCurrent)
                try
                {
                    string miniDriverName;
                    XAdESSigner.Current.Certificate = XAdESSigner.Current.SelectCertificate(out miniDriverName);
                    // A non-empty out value is treated as an error text to show, and selection
                    // counts as failed even if a certificate was returned.
                    if ("" != miniDriverName)
                    {
                        MessageBox.Show(miniDriverName, "Greška u izboru sertifikata", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        retVal = false;
                    }

                    // Published even after a failed pick, so listeners refresh whatever
                    // certificate is now current.
                    _eventAggregator.GetEvent<CertificateSelectedEvent>().Publish("");
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message);
                    retVal = false;
                }
            // Shown text always reflects the signer's current certificate, whether or not the
            // selection succeeded.
            CertificateData = XAdESSigner.Current.Certificate != null ? XAdESSigner.Current.Certificate.Subject : "Nije izabran sertifikat za potpisivanje dokumenata!";
            return retVal;
        }
        #endregion

        /// <summary>
        /// Poruke stizu preko koordinatora, i spustaju se na Log
        /// </summary>
        /// <param name="e">Kod dogadjaja. Unutar BP. Sallje poruku da se radi sa tim kodom</param>
        void DataExchangeStatusChanged(DataExchangeArgs e)
        {
            // The client publishes on the manager's worker thread: the list and the log change on
            // the UI thread, in the order the events come.
            if (!DispatcherHelper.UIDispatcher.CheckAccess())
            {
                DispatcherHelper.UIDispatcher.Invoke((Delegate)new Action(() => DataExchangeStatusChanged(e)));
                return;
            }
            // Event codes are matched as exact, case-sensitive strings; unknown codes are only
            // logged.
            switch (e.EventCode)
            {
                case "START":
                  

                    break;
                case "END":
                    // Here the view model stops listening and marks the run finished;
                    // ExchangeFinished closes the dialog only after this.
                    _eventAggregator.GetEvent<DataExchangeEvent>().Unsubscribe(DataExchangeStatusChanged);
                    IsExchangeFinished = true;
                    break;
                case "OutgoingMessageList":
                    AddMessagesToList(e.Parameters as List<NCTSMessageDataExchangeStatus>);
                    break;
                case "ACKResponse":
                    // ACK and NAK carry the message's unique ID in Parameters, while
                    // SendingMessage uses the numeric MessageID. Status values are 1 sending, 2
                    // acknowledged, 3 rejected.
                    SetMessageStatus((string)e.Parameters, 2);
                    break;
                case "NAKResponse":
                    SetMessageStatus((string)e.Parameters, 3);
                    break;
                case "SendingMessage":
                    SetMessageStatus(e.MessageID, 1);
                    break;
                case "CreatedDeliverMessage":
                    AddMessageToList((NCTSMessageDataExchangeStatus)e.Parameters);
                    break;
                case "CreatedCONFIRMMessage":
                    AddMessageToList((NCTSMessageDataExchangeStatus)e.Parameters);
                    break;
                case "CreatedECCMessage":
                    AddMessageToList((NCTSMessageDataExchangeStatus)e.Parameters);
                    break;
                default:
                    break;
            }
            // Runs for every event, including ones ignored by the switch above.
            WriteToDataExchangeLog(e);
            RefreshCommandsCanExecute();
        }

        private void WriteToDataExchangeLog(DataExchangeArgs eventArgs)
        {
            LogMessage = LogMessage ?? "";
            LogMessage += " ->  " + eventArgs.EventName + "[" + eventArgs.EventCode + "]";
            LogMessage += "\r\n";

            // Only events coded "Error" add the description line taken from Parameters.
            if (eventArgs.EventCode == "Error")
            {
                LogMessage += " ->  Opis greške: " + eventArgs.Parameters;
                LogMessage += "\r\n";
            }
            // Toggling forces a change notification every time, because setting true while already
            // true would raise nothing new for a binding that only reacts to changes.
            ForceScroll = false;
            ForceScroll = true;
        }

        private void AddMessagesToList(List<NCTSMessageDataExchangeStatus> list)
        {
            // A missing or wrongly typed list is skipped; the "as" cast yields null for other
            // types.
            if (list == null) return;
            foreach (NCTSMessageDataExchangeStatus message in list)
            {
                Messages.Add(message);
            }
        }

        private void AddMessageToList(NCTSMessageDataExchangeStatus message)
        {
            if (message == null) return;
            Messages.Add(message);
        }

        private void SetMessageStatus(string uniqueID, int status)
        {

            // First match wins if two messages share an ID; unknown IDs are ignored.
            var message = Messages.FirstOrDefault(m => m.UniqueID == uniqueID);
            if (message != null) message.MessageStatus = status;
        }

        private void SetMessageStatus(int messageID, int status)
        {
            var message = Messages.FirstOrDefault(m => m.MessageID == messageID);
            if (message != null) message.MessageStatus = status;
        }

        /// <summary>
        /// Called by the manager after the worker completes ("END", or the error that stopped the
        /// client before its END), and directly when certificate selection fails. It acts only once
        /// IsExchangeFinished is set.
        /// </summary>
        void ExchangeFinished(string message)
        {
            if (message != "END")
            {
                DataExchangeStatusChanged(new DataExchangeArgs { EventCode = "Error", EventName = "Prekid razmene", Parameters = message });
                DataExchangeStatusChanged(new DataExchangeArgs { EventCode = "END", EventName = "Kraj razmene" });
            }
            if (IsExchangeFinished)
            {
                if (ExchangeCompleted != null) ExchangeCompleted();
                _uiService.CloseDialogView(ViewID);
                // A blank line separates this run from the next in the shared log.
                ApplicationContext.Current.NCTSLog += "\r\n\r\n";
                _eventAggregator.GetEvent<NCTSExchangeProgressEvent>().Publish(new DataExchangeArgs() { MessageCode = "END" });
            }
        }

        /// <summary>
        /// Metoda koju poziva view kada se u xaml-u aktivira Loaded evet
        /// </summary>
        void ViewLoaded()
        {
            // Deferred to Loaded priority so the view is rendered before the certificate dialog
            // and the exchange begin.
            DispatcherHelper.UIDispatcher.BeginInvoke(new ThreadStart(() => {
                    StartDataExchange();
                }),
                System.Windows.Threading.DispatcherPriority.Loaded);
        }
        

    }
}
