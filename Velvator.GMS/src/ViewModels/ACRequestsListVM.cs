/*
 * A WPF view model lists guarantee access-code requests (GMSACRequest) filtered by the status IDs
 * that arrive with each ACRequestNavigationEvent, and shows the GMS messages of the selected
 * request. A navigation event stores the statuses and calls LoadDataInternal. That method queries
 * the repository, rebuilds the Requests view, restores the selected row and hooks CurrentChanged,
 * so each selection change reloads GMSMessages through LoadGMSMessages. The commands open dialogs
 * for editing, errors, messages, data exchange and the log. Confirm and cancel write or remove an
 * outgoing ND026A message, change the request status and then reload the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Velvator.Data;
using Velvator.ECCGW;
using Velvator.Model;
using Velvator.Shared;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism.Events;

namespace Velvator.ViewModels
{
    /// <summary>
    /// MEF exports this under a contract name as ViewModelBase with the Shared policy, so every
    /// importer of that name gets one instance and shares the selected statuses, the views and the
    /// current row.
    /// </summary>
    [Export("ACRequestsListVM", typeof(ViewModelBase))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ACRequestsListVM : ViewModelBase
    {
        private readonly IUIViewService _uiService;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// One repository lives as long as the shared instance and serves every reload, while the
        /// command actions open their own repositories inside using blocks.
        /// </summary>
        private readonly ACRequestViewRepository _repository = new ACRequestViewRepository();

        #region Constructors

        /// <summary>
        /// MEF supplies both services; the command properties stay null until InitializeCommands
        /// runs, so both calls must stay in the constructor.
        /// </summary>
        [ImportingConstructor]
        public ACRequestsListVM(IUIViewService uiService, IEventAggregator eventAggregator)
        {
            _uiService = uiService;
            _eventAggregator = eventAggregator;

            InitializeCommands();
            SubscribeEventAggregator();
        }

        #endregion

        #region RelayCommands

        public RelayCommand LoadDataCommand { get; set; }
        public RelayCommand LoadDetailsCommand { get; set; }
        public RelayCommand AddNewRequestCommand { get; set; }
        public RelayCommand EditRequestCommand { get; set; }
        public RelayCommand DeleteRequestCommand { get; set; }
        public RelayCommand ShowErrorsCommand { get; set; }
        public RelayCommand ConfirmRequestCommand { get; set; }
        public RelayCommand CancelRequestCommand { get; set; }
        public RelayCommand ExchangeDataCommand { get; set; }
        public RelayCommand ShowGMSLogCommand { get; set; }
        public RelayCommand<object> ItemActivatedCommand { get; set; }
        public RelayCommand<KeyEventArgsConverted> ItemsKeyDownCommand { get; set; }
        public RelayCommand<object> MessageItemActivatedCommand { get; set; }

        /// <summary>
        /// CancelRequestCommand runs DeleteUnsentMessage and ConfirmRequestCommand runs
        /// ConfirmRequest, so the names of these two commands differ from their actions;
        /// ItemActivatedCommand ends in EditRequest as well.
        /// </summary>
        private void InitializeCommands()
        {
            LoadDataCommand = new RelayCommand(LoadDataInternal);
            LoadDetailsCommand = new RelayCommand(LoadGMSMessages);
            AddNewRequestCommand = new RelayCommand(AddNewRequest);
            EditRequestCommand = new RelayCommand(EditRequest);
            ExchangeDataCommand = new RelayCommand(ExchangeData);
            ShowErrorsCommand = new RelayCommand(ShowErrorMessages);
            ShowGMSLogCommand = new RelayCommand(ShowGMSLog);
            ConfirmRequestCommand = new RelayCommand(ConfirmRequest);
            CancelRequestCommand = new RelayCommand(DeleteUnsentMessage);
            ItemActivatedCommand = new RelayCommand<object>(ItemActivated);
            ItemsKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(ItemsKeyDown);
            MessageItemActivatedCommand = new RelayCommand<object>(ShowMessageData);
        }

        #endregion

        #region Event Aggregator subscription

        private void SubscribeEventAggregator()
        {
            // In the shown code, this subscription is the only place where _selectedStatuses gets
            // a value, and each event replaces the filter and reloads the list.
            _eventAggregator.GetEvent<ACRequestNavigationEvent>().Subscribe(ACRequestNavigationChanged);
        }

        #endregion

        #region Properties

        private bool _isDataLoading;
        public bool IsDataLoading
        {
            get { return _isDataLoading; }
            set
            {
                _isDataLoading = value;
                RaisePropertyChanged("IsDataLoading");
            }
        }

        /// <summary>
        /// This property has no backing field: it reads and moves the current item of Requests. It
        /// is null when the view has no current item or that item is not a GMSACRequest, and it
        /// raises no PropertyChanged of its own.
        /// </summary>
        public GMSACRequest CurrentRequest
        {
            get { return Requests.CurrentItem as GMSACRequest; }
            set { Requests.MoveCurrentTo(value); }
        }

        private bool _isMessagesLoading;

        public bool IsMessagesLoading
        {
            get { return _isMessagesLoading; }
            set
            {
                _isMessagesLoading = value;
                RaisePropertyChanged("IsMessagesLoading");
            }
        }

        private ListCollectionView _requests;

        /// <summary>
        /// Each reload replaces this view with a new instance instead of changing the old one, so
        /// bindings see a PropertyChanged for the whole collection.
        /// </summary>
        public ListCollectionView Requests
        {
            get { return _requests; }
            set
            {
                _requests = value;
                RaisePropertyChanged("Requests");
            }
        }

        private ListCollectionView _gmsMessages;

        public ListCollectionView GMSMessages
        {
            get { return _gmsMessages; }
            set
            {
                _gmsMessages = value;
                RaisePropertyChanged("GMSMessages");
            }
        }

        #endregion

        #region Data loading

        /// <summary>
        /// This holds the status IDs from the last navigation event; each one becomes one predicate
        /// in the request query.
        /// </summary>
        private List<string> _selectedStatuses;
        /// <summary>
        /// The method saves the current row index, rebuilds the view from the query and puts the
        /// selection back where it was. Example: if row 5 was current and the new query returns 3
        /// rows, 5 &gt;= 3, so the last row (index 2) is selected; if it returns 10 rows, row 5 is
        /// selected again.
        /// </summary>
        private void LoadDataInternal()
        {
            try
            {
                IsDataLoading = true;
                var currPos = 0;
                if (Requests != null)
                    currPos = Requests.CurrentPosition;

                // The array has one expression per status. With statuses "A" and "B", it holds
                // d.StatusID == "A" and d.StatusID == "B"; the repository decides how GetRequests
                // applies the array.
                var filters = new System.Linq.Expressions.Expression<Func<GMSACRequest, bool>>[_selectedStatuses.Count];
                var i = 0;
                foreach (var status in _selectedStatuses)
                {
                    // The lambda captures the foreach variable, and since C# 5 each iteration has
                    // its own variable, so each predicate keeps its own status.
                    filters[i] = d => d.StatusID == status;
                    i++;
                }

                Requests = new ListCollectionView(_repository.GetRequests(filters));

                // If the list is empty, or the saved position lies at or beyond the new count, the last
                // item is selected instead. On an empty view this leaves no current item.
                if (Requests.Count == 0 || currPos >= Requests.Count)
                {
                    Requests.MoveCurrentToLast();
                }
                else
                {
                    Requests.MoveCurrentToPosition(currPos);
                }

                // Each reload creates a new view, so the handler is attached to the new view only.
                // It runs once here, because a new view already stands on its first row and moving
                // to the same position raises nothing.
                Requests.CurrentChanged += Requests_CurrentChanged;
                Requests_CurrentChanged(Requests, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // An error in filtering or querying shows in a message box, and the finally block
                // clears the loading flag on both paths.
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                IsDataLoading = false;
            }
        }

        /// <summary>
        /// This handler fires on every selection move in the current view, so each move starts a
        /// new message load.
        /// </summary>
        private void Requests_CurrentChanged(object sender, EventArgs e)
        {
            LoadGMSMessages();
        }

        #endregion

        #region Command actions

        /// <summary>
        /// No try/catch is used here, so an exception from CreateNew or from the dialog goes to the
        /// command's caller; the list is not reloaded after the dialog.
        /// </summary>
        private void AddNewRequest()
        {
            var viewModel = new ACRequestVM();
            viewModel.CreateNew();
            viewModel.ViewTitle = "Zahtev za pristupne kodove garancije";
            _uiService.ShowDialogView("ACRequestView", viewModel, ViewPosition.CenterScreen, ViewLayout.Fixed, 0, 0);
        }

        /// <summary>
        /// The request is loaded by its RequestID into a new ACRequestVM and shown modally;
        /// activating a row reaches this same method through ItemActivated.
        /// </summary>
        private void EditRequest()
        {
            try
            {
                if (CurrentRequest == null)
                {
                    MessageBox.Show("Niste označili deklaraciju!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                var viewModel = new ACRequestVM();
                viewModel.LoadRequest(CurrentRequest.RequestID);

                _uiService.ShowDialogView("ACRequestView", viewModel, ViewPosition.CenterScreen, ViewLayout.Fixed, 0, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                this.IsDataLoading = false;
            }
        }
        private void DeleteRequest()
        { }

        private void ShowErrorMessages()
        {
            try
            {
                if (CurrentRequest == null)
                {
                    MessageBox.Show("Niste označili zahtev!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // The errors are loaded by the selected RequestID before the closable dialog
                // opens, so a failed load shows only the error box.
                var viewModel = new GMSErrorsVM();
                viewModel.LoadErrors(CurrentRequest.RequestID);

                _uiService.ShowDialogView("GMSErrorsView", viewModel, ViewPosition.CenterScreen, ViewLayout.Closable, 0, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// The loader reports its result through MessagesLoaded. The callback keeps the list only
        /// if its first message belongs to the request that is current when the callback runs.
        /// Example: if the selection moved from request 7 to 9 before 7's messages arrive,
        /// ACRequestID 7 differs from 9 and GMSMessages becomes null. An empty list also gives
        /// null.
        /// </summary>
        private void LoadGMSMessages()
        {
            // No message load is started without a selected request, and no messages are shown.
            if (CurrentRequest == null)
            {
                GMSMessages = null;
                return;
            }

            // This flag is set before Load, and only the callback's finally block clears it.
            IsMessagesLoading = true;

            using (var loader = new ACRequestMessageLoader())
            {
                loader.MessagesLoaded = (list) =>
                {
                    try
                    {
                        if (list.FirstOrDefault() != null && list.FirstOrDefault().ACRequestID == CurrentRequest.RequestID)
                        {
                            GMSMessages = new ListCollectionView(list);
                        }
                        else
                        {
                            GMSMessages = null;
                        }
                    }
                    catch (Exception) { }
                    finally
                    {
                        IsMessagesLoading = false;
                    }
                };

                loader.Load(CurrentRequest.RequestID);
            }
        }

        /// <summary>
        /// The item argument is ignored: the method uses the current item of GMSMessages and opens
        /// the message dialog at a fixed size of 780 by 800.
        /// </summary>
        private void ShowMessageData(object item)
        {
            if (GMSMessages == null || GMSMessages.CurrentItem == null) return;

            var message = GMSMessages.CurrentItem as NCTSMessage;

            try
            {
                var viewModel = new NCTSMessageVM();
                viewModel.LoadMessage(message.MessageID);

                _uiService.ShowDialogView("NCTSMessageView", viewModel, ViewPosition.CenterScreen, ViewLayout.Closable, 780, 800);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void AddAccessCodes()
        {
            try
            { }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ConfirmRequest()
        {
            CreateAccessCodesRequestMessage();
        }

        /// <summary>
        /// The stored status is read fresh from ACRequestRepository rather than from the cached
        /// CurrentRequest row. The method builds a SEND message of type ND026A with this party's
        /// participant and copies of the other parties from an earlier RECEIVE message, and saves
        /// it. It then sets the request status and scenario ID and reloads the list.
        /// </summary>
        private void CreateAccessCodesRequestMessage()
        {
            try
            {
                if (CurrentRequest == null)
                {
                    MessageBox.Show("Niste označili deklaraciju!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                using (var repo = new ACRequestRepository())
                {
                    var s = repo.GetRequestStatus(CurrentRequest.RequestID);
                    // The only status codes accepted are "000" and "906"; with any other code a
                    // warning is shown and nothing is written.
                    if (s != "000" && s != "906")
                    {
                        MessageBox.Show("Neispravan status zahteva", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }

                    // A new GUID is the default scenario ID. When an earlier message exists, it is
                    // replaced by the ScenarioID of this party's participant on that message, so
                    // the new message reuses that scenario.
                    var scenarioID = Guid.NewGuid();
                    using (var msgRepo = new NCTSMessageRepository())
                    {
                        // The earlier message is looked up by request ID, by the message type that
                        // ACRequestStatus.GetTypeForStatus maps from the current status, and by
                        // operation type "RECEIVE"; when none matches, msg is null and only this
                        // party's participant is added.
                        var msg = msgRepo.GetMessageForACRequest(CurrentRequest.RequestID, ACRequestStatus.GetTypeForStatus(s), "RECEIVE");
                        var zahtev = msgRepo.CreateNCTSMessage();

                        zahtev.OperationType = "SEND";
                        zahtev.UniqueID = Guid.NewGuid();
                        zahtev.Version = "1.0";
                        zahtev.Domain = "GMS";
                        zahtev.MessageType = "ND026A";
                        // MessageStatus 0, type ND026A and source "01" are exactly what
                        // DeleteUnsentMessage searches for, so this is the message that
                        // CancelRequestCommand later removes.
                        zahtev.MessageStatus = 0;
                        zahtev.EmpID = ApplicationContext.Current.User.EmpID;
                        zahtev.ACRequestID = CurrentRequest.RequestID;
                        zahtev.MessageSource = "01";

                        if (msg != null)
                            scenarioID = msg.MessageParticipants.FirstOrDefault(p => p.CommAuthID == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID).ScenarioID;

                        // This party's participant is identified by the gateway communication
                        // authorization ID and the company TIN, and uses the request ID as its
                        // reference number.
                        zahtev.MessageParticipants.Add(new MessageParticipant()
                        {
                            CommAuthID = ApplicationContext.Current.GWParameters.CommunicationAuthorizationID,
                            OrganizationID = ApplicationContext.Current.CompanyData.CompanyTIN,
                            ScenarioID = scenarioID,
                            ReferenceNumber = CurrentRequest.RequestID,
                            AppID = DeclarationApp.GMS,
                            AppVersion = DeclarationApp.AppVersion
                        });

                        if (msg != null)
                        {
                            // Kopiraj učesnike sa odredišnog carinskog organa
                            foreach (var p in msg.MessageParticipants.Where(p => p.CommAuthID != ApplicationContext.Current.GWParameters.CommunicationAuthorizationID))
                            {
                                // Each copy is a new MessageParticipant with its fields taken from
                                // the earlier message, so the new message gets its own participant
                                // objects.
                                zahtev.MessageParticipants.Add(new MessageParticipant()
                                {
                                    CommAuthID = p.CommAuthID,
                                    OrganizationID = p.OrganizationID,
                                    ScenarioID = p.ScenarioID,
                                    ReferenceNumber = p.ReferenceNumber,
                                    AppID = p.AppID,
                                    AppVersion = p.AppVersion
                                });
                            }
                        }

                        // The message is saved before the request's status and scenario ID are
                        // changed below, and through a different repository.
                        msgRepo.Save();
                    }

                    // The request gets status "026" and the same scenario ID that was written into
                    // the message, whether it was reused or new.
                    repo.SetStatus(CurrentRequest.RequestID, "026");
                    repo.SetScenarioID(CurrentRequest.RequestID, scenarioID);
                }

                // The reload shows the new status, and LoadDataInternal puts the selection back on
                // the same row index.
                LoadDataInternal();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// The method removes the unsent ND026A message that CreateAccessCodesRequestMessage
        /// writes. It then sets the request status from the newest incoming message (status 1,
        /// source "02") through DeclarationStatusNom.GetStatusForType, or to "000" when no such
        /// message exists.
        /// </summary>
        private void DeleteUnsentMessage()
        {
            try
            {
                if (CurrentRequest == null)
                {
                    MessageBox.Show("Niste označili zahtev!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                using (var repo = new ACRequestRepository())
                {
                    // "000" is the status written when no matching incoming message is found after
                    // the delete.
                    var videt_se = "000";

                    using (var msgRepo = new NCTSMessageRepository())
                    {
                        // Participants and message data are loaded together with the message
                        // before it is passed to DeleteMessage.
                        var msg = msgRepo.AllIncluding(m => m.MessageParticipants, m => m.NCTSMessageData).FirstOrDefault(m =>
                            m.ACRequestID == CurrentRequest.RequestID &&
                            m.MessageType == "ND026A" &&
                            m.MessageStatus == 0 &&
                            m.MessageSource == "01");
                        // Without a matching unsent message, the method warns and returns, and the
                        // request status stays as it was.
                        if (msg == null)
                        {
                            MessageBox.Show("Neispravan status!\r\nNe postoji poruka odgovarajućeg tipa i statusa (026/0).", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }

                        msgRepo.DeleteMessage(msg);

                        // The highest MessageID is taken as the newest of the matching incoming
                        // messages.
                        var lastMsg = msgRepo.AllIncluding().OrderByDescending(m => m.MessageID).FirstOrDefault(m =>
                            m.ACRequestID == CurrentRequest.RequestID &&
                            m.MessageStatus == 1 &&
                            m.MessageSource == "02");
                        if (lastMsg != null) videt_se = DeclarationStatusNom.GetStatusForType(lastMsg.MessageType);
                    }

                    // The status is written after the message repository's using block has ended.
                    repo.SetStatus(CurrentRequest.RequestID, videt_se);
                }

                LoadDataInternal();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ExchangeData()
        {
            try
            {
                // The dialog gets a new GMSClientFactory each time, and the list is not reloaded
                // when it closes.
                var viewModel = new DataExchangeVM(new GMSClientFactory());
                _uiService.ShowDialogView("DataExchangeView", viewModel, ViewPosition.CenterScreen, ViewLayout.Fixed, 0, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ShowGMSLog()
        {
            try
            {
                var viewModel = new NCTSLogVM();
                _uiService.ShowDialogView("NCTSLogView", viewModel, ViewPosition.CenterScreen, ViewLayout.Closable, 0, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// The status list from the event arguments is stored by reference and replaces the old
        /// filter before the reload.
        /// </summary>
        private void ACRequestNavigationChanged(ACRequestNavigationEventArgs e)
        {
            _selectedStatuses = e.DocumentStatuses;
            LoadDataInternal();
        }

        /// <summary>
        /// The item argument is not used; EditRequest works on CurrentRequest.
        /// </summary>
        private void ItemActivated(object item)
        {
            EditRequest();
        }
        private void ItemsKeyDown(KeyEventArgsConverted e)
        {
        }
        private void ViewKeyDown(KeyEventArgsConverted e)
        {
        }
        #endregion
    }
}
