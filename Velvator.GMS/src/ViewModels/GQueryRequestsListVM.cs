/*
 * Backs a list screen of GMSGQueryRequest rows and the messages that belong to whichever row is
 * selected. A navigation event supplies the status filter and calls LoadDataInternal. That method
 * rebuilds the Requests view from the repository within the DateFrom to DateTo range and restores
 * the cursor position. It also attaches Requests_CurrentChanged, so each change of selection
 * reloads GMSMessages through LoadGMSMessages. Commands bound from the view open dialogs or act on
 * CurrentRequest, and deleting, confirming and finishing a data exchange each call
 * LoadDataInternal again. The date range, the status list and the repository are shared state that
 * every reload reads.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Velvator.Data;
using Velvator.ECCGW;
using Velvator.Model;
using Velvator.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;

namespace Velvator.ViewModels
{
    /// <summary>
    /// Exported to MEF under a contract name with a Shared creation policy, so the container hands
    /// out one instance, and one event subscription, for every import of this contract.
    /// </summary>
    [Export("GQueryRequestsListVM", typeof(ViewModelBase))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class GQueryRequestsListVM : ViewModelBase
    {
        private readonly IUIViewService _uiService;

        private readonly Microsoft.Practices.Prism.Events.IEventAggregator _eventAggregator;

        /// <summary>
        /// Created once with the view model and reused by every reload, unlike the
        /// GQRequestRepository and NCTSMessageRepository instances that the actions create and
        /// dispose per call.
        /// </summary>
        private Data.GQueryRequestViewRepository _repository = new GQueryRequestViewRepository();
        /// <summary>
        /// Assigned only in GQueryRequestNavigationChanged, and read by the filter in
        /// LoadDataInternal on every reload.
        /// </summary>
        private List<string> _selectedStatuses;

        private bool _isDataLoading;
        private int _datePeriod;
        private DateTime _dateFrom;
        private DateTime _dateTo;
        private bool _isMessagesLoading;

        private ListCollectionView _requests;
        private ListCollectionView _gmsMessages;

        #region Constructors 

        /// <summary>
        /// MEF supplies both services. The dates are set before the commands and the subscription
        /// exist, and no data is loaded here: the first load comes from the navigation event,
        /// LoadDataCommand or a change of DatePeriod.
        /// </summary>
        [ImportingConstructor]
        public GQueryRequestsListVM(IUIViewService uiService,
            Microsoft.Practices.Prism.Events.IEventAggregator eventAggregator)
        {
            _uiService = uiService;
            _eventAggregator = eventAggregator;

            SetUpDates();
            InitializeCommands();
            SubscribeEventAggregator();
        }

        #endregion

        #region Commands

        public RelayCommand LoadDataCommand { get; set; }

        /// <summary>
        /// Reloads the messages of the current request without rebuilding the request list.
        /// </summary>
        public RelayCommand LoadDetailsCommand { get; set; }

        public RelayCommand AddNewRequestCommand { get; set; }

        public RelayCommand EditRequestCommand { get; set; }

        public RelayCommand DeleteRequestCommand { get; set; }

        public RelayCommand ShowErrorsCommand { get; set; }

        public RelayCommand ConfirmRequestCommand { get; set; }

        public RelayCommand ExchangeDataCommand { get; set; }

        public RelayCommand ShowGMSLogCommand { get; set; }

        /// <summary>
        /// Receives the activated row from the view, but the handler works on CurrentRequest
        /// instead.
        /// </summary>
        public RelayCommand<object> ItemActivatedCommand { get; set; }
        public RelayCommand<KeyEventArgsConverted> ItemsKeyDownCommand { get; set; }

        public RelayCommand<object> MessageItemActivatedCommand { get; set; }

        #endregion

        private void InitializeCommands()
        {
            this.LoadDataCommand = new RelayCommand(this.LoadDataInternal);
            this.LoadDetailsCommand = new RelayCommand(this.LoadGMSMessages);
            this.AddNewRequestCommand = new RelayCommand(this.AddNewRequest);
            this.EditRequestCommand = new RelayCommand(this.EditRequest);
            this.DeleteRequestCommand = new RelayCommand(this.DeleteRequest);
            this.ExchangeDataCommand = new RelayCommand(this.ExchangeData);
            this.ShowGMSLogCommand = new RelayCommand(this.ShowGMSLog);
            this.ShowErrorsCommand = new RelayCommand(this.ShowErrorMessages);
            this.ConfirmRequestCommand = new RelayCommand(this.ConfirmRequest);
            this.ItemActivatedCommand = new RelayCommand<object>(this.ItemActivated);
            this.ItemsKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(this.ItemsKeyDown);
            this.MessageItemActivatedCommand = new RelayCommand<object>(this.ShowMessageData);
        }

        /// <summary>
        /// The handler runs on the thread that Prism publishes on, because no thread option is
        /// passed to Subscribe.
        /// </summary>
        private void SubscribeEventAggregator()
        {
            _eventAggregator.GetEvent<GQueryRequestNavigationEvent>().Subscribe(GQueryRequestNavigationChanged);
        }

        #region Properties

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
        /// This reads and moves the cursor of the Requests view, so it needs a loaded view. The
        /// setter only selects items that are in the view, which holds the repository's GMSGQueryRequest rows.
        /// </summary>
        public GMSGQueryRequest CurrentRequest
        {
            get
            {
                return Requests.CurrentItem as GMSGQueryRequest;
            }
            set
            {
                Requests.MoveCurrentTo(value);
            }
        }

        /// <summary>
        /// Setting this reloads data at once through SetUpPeriod, even when the value is unchanged.
        /// </summary>
        public int DatePeriod
        {
            get { return _datePeriod; }
            set
            {
                _datePeriod = value;
                RaisePropertyChanged("DatePeriod");
                SetUpPeriod();
            }
        }

        public DateTime DateFrom
        {
            get { return _dateFrom; }
            set
            {
                _dateFrom = value;
                RaisePropertyChanged("DateFrom");
            }
        }

        public DateTime DateTo
        {
            get { return _dateTo; }
            set
            {
                _dateTo = value;
                RaisePropertyChanged("DateTo");
            }
        }

        /// <summary>
        /// Covers the whole current day: for example, DateFrom becomes today at 00:00:00 and DateTo
        /// becomes today at 23:59:59.
        /// </summary>
        private void SetUpDates()
        {
            this.DateFrom = DateTime.Now.Date;
            this.DateTo = DateTime.Now.Date.AddHours(23).AddMinutes(59).AddSeconds(59);
        }

        /// <summary>
        /// Moves only DateFrom back from DateTo, so DateTo keeps its time of day. With DateTo today
        /// at 23:59:59 and DatePeriod 7, DateFrom becomes seven days earlier at 23:59:59. With
        /// DatePeriod 0 the range narrows to the single instant DateTo.
        /// </summary>
        private void SetUpPeriod()
        {
            this.DateFrom = DateTo.AddDays(-DatePeriod);

            LoadDataInternal();
        }

        public bool IsMessagesLoading
        {
            get { return _isMessagesLoading; }
            set
            {
                _isMessagesLoading = value;
                RaisePropertyChanged("IsMessagesLoading");
            }
        }

        public ListCollectionView Requests
        {
            get { return _requests; }
            set
            {
                _requests = value;
                RaisePropertyChanged("Requests");
            }
        }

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

        /// <summary>
        /// Rebuilds the Requests view from scratch on each call. It replaces the old view instead
        /// of refreshing it, and raises PropertyChanged for Requests so bound controls switch to
        /// the new one.
        /// </summary>
        private void LoadDataInternal()
        {
            try
            {
                IsDataLoading = true;

                // Keeps the cursor index of the old view so the user stays on roughly the same row
                // after a reload. Only the index is kept, not the item, so a reload that reorders
                // rows lands on whatever row now holds that index.
                int? i = 0;
                if (this.Requests != null)
                    i = this.Requests.CurrentPosition;

                // An empty status selection (the tree's only node) shows every
                // status, as in the other GMS lists. The date filter includes both ends of the range.
                Requests = new ListCollectionView(
                    _repository.GetRequests(r =>
                        ((_selectedStatuses.Count > 0 && _selectedStatuses.Contains(r.StatusID)) || _selectedStatuses.Count == 0)
                            && (r.StatusDT >= this.DateFrom && r.StatusDT <= this.DateTo)
                    )
                );

                // Clamps the old index to the new list. If the cursor was on row 5 and only 3 rows
                // remain, it moves to the last row, index 2. On an empty list MoveCurrentToLast
                // leaves no current item, so the message load clears GMSMessages.
                if (this.Requests.Count == 0 || (i!=null && i >= this.Requests.Count))
                {
                    this.Requests.MoveCurrentToLast();
                } else
                {
                    this.Requests.MoveCurrentToPosition(i ?? 0);
                }

                // Each reload builds a new view, so the handler is attached again. Changing the
                // selected request reloads its messages; it runs once here, because a new view
                // already stands on its first row and moving to the same position raises nothing.
                this.Requests.CurrentChanged += Requests_CurrentChanged;
                // This call runs even when CurrentRequest is null, because LoadGMSMessages handles
                // that case by clearing the message list.
                Requests_CurrentChanged(this.Requests, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown, so the flag is cleared in finally
                // whether or not the load succeeded.
                System.Windows.MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                IsDataLoading = false;
            }
        }

        /// <summary>
        /// Raised by the view whenever the cursor moves, including moves made through the
        /// CurrentRequest setter.
        /// </summary>
        private void Requests_CurrentChanged(object sender, EventArgs e)
        {
            LoadGMSMessages();
        }

        /// <summary>
        /// Opens a modal dialog for a fresh request. The list is not reloaded afterwards here, so a
        /// saved request shows up on the next reload.
        /// </summary>
        private void AddNewRequest()
        {
            GQueryRequestVM viewModel = new GQueryRequestVM();
            viewModel.CreateNew();
            viewModel.ViewTitle = "Upit u stanje garancije";
            _uiService.ShowDialogView<GQueryRequestVM>("GQueryRequestView", viewModel, ViewPosition.TopStatic,
                ViewLayout.StretchHorizontal | ViewLayout.StretchVertical, 720, 640);
        }

        /// <summary>
        /// Queues the edit dialog instead of opening it directly, so this method returns before the
        /// dialog appears.
        /// </summary>
        private void EditRequest()
        {
                try
                {
                    if (CurrentRequest == null)
                    {
                        MessageBox.Show("Niste označili zahtev!", "Upozorenje",
                            MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }

                    // The dialog opens later on the UI dispatcher at Background priority.
                    // The request ID is taken at the time of the click, not when the delegate
                    // runs.
                    var requestID = CurrentRequest.RequestID;
                    var mDispatcher = DispatcherHelper.UIDispatcher;
                    // The surrounding try only covers the check and the queuing. An exception
                    // thrown while the queued delegate loads the request or opens the dialog is
                    // not caught by this catch block.
                    mDispatcher.BeginInvoke(new ThreadStart(() =>
                    {
                        GQueryRequestVM viewModel = new GQueryRequestVM();
                        viewModel.LoadRequest(requestID);
                        _uiService.ShowDialogView<GQueryRequestVM>("GQueryRequestView", viewModel, ViewPosition.TopStatic,
                            ViewLayout.StretchHorizontal | ViewLayout.StretchVertical, 720, 640);

                    }), DispatcherPriority.Background);

                } 
                catch (Exception ex)
                {
                    MessageBox.Show(ex.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                finally
                {
                    IsDataLoading = false;
                }
        }

        /// <summary>
        /// Asks for confirmation and then deletes through a short-lived GQRequestRepository.
        /// Answering No returns without touching data.
        /// </summary>
        private void DeleteRequest()
        {
            try
            {
                if (CurrentRequest == null)
                {
                    MessageBox.Show("Niste označili zahtev za brisanje!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                if (MessageBox.Show("Da li ste sigurni da želite da obrišete zahtev?", "Potvrdi", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    return;

                using (var rep = new GQRequestRepository())
                {
                    rep.DeleteGMSGQueryRequest(CurrentRequest.RequestID);
                }

                // The reload clamps the old cursor index. After deleting a middle row the cursor
                // lands on the row that moved into its place, and after deleting the last row it
                // lands on the new last row.
                LoadDataInternal();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Shows the error dialog only when the status stored in the repository is "906". The
        /// status is read again from the repository instead of from the row in the view, so a row
        /// loaded before a status change is still checked against the stored value.
        /// </summary>
        private void ShowErrorMessages()
        {
            try
            {
                if (CurrentRequest == null)
                {
                    MessageBox.Show("Niste označili upit!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                using (var rep = new GQRequestRepository())
                {
                    var status = rep.GetRequestStatus(CurrentRequest.RequestID);
                    if (status != "906")
                    {
                        MessageBox.Show("Neispravan status upita!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                }

                GMSErrorsVM viewModel = new GMSErrorsVM();
                viewModel.ViewTitle = "Greške u upitu: " + CurrentRequest.RequestID;
                viewModel.LoadErrorsForGQueryRequest(CurrentRequest.RequestID);
                _uiService.ShowDialogView<GMSErrorsVM>("GMSErrorsView", viewModel, ViewPosition.TopStatic,
                    ViewLayout.Default, 840, 620);


            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// With no request selected no messages are shown.
        /// </summary>
        private void LoadGMSMessages()
        {
            if (CurrentRequest == null)
            {
                GMSMessages = null;
                return;
            }

            IsMessagesLoading = true;
            // The callback is assigned before Load is called, and the loader is disposed as soon
            // as Load returns.
            using (var loader = new GQueryMessageLoader())
            {
                loader.MessagesLoaded = list =>
                {
                    try
                    {
                        // Compares against CurrentRequest when the callback runs, not against the
                        // ID passed to Load. If the selection has moved to another request, the
                        // stale list is dropped.
                        if (list.FirstOrDefault() != null && list.FirstOrDefault().GQRequestID == CurrentRequest.RequestID)
                        {
                            GMSMessages = new ListCollectionView(list);
                        }
                        else
                        {
                            GMSMessages = null;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        IsMessagesLoading = false;
                    }
                };

                loader.Load(CurrentRequest.RequestID);
            }
        }

        /// <summary>
        /// Ignores the argument and opens the message that is current in GMSMessages. It returns
        /// silently when no messages are loaded or none is selected.
        /// </summary>
        private void ShowMessageData(object item)
        {
            if (GMSMessages == null || GMSMessages.CurrentItem == null)
                return;


            var message = GMSMessages.CurrentItem as NCTSMessage;

            try
            {
                NCTSMessageVM viewModel = new NCTSMessageVM();
                viewModel.LoadMessage(message.MessageID);

                _uiService.ShowDialogView<NCTSMessageVM>("NCTSMessageView", viewModel, ViewPosition.TopStatic,
                    ViewLayout.Default, 780, 800);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Confirming a request means creating its outgoing message; see
        /// CreateGQueryRequestMessage.
        /// </summary>
        private void ConfirmRequest()
        {
            CreateGQueryRequestMessage();
        }

        /// <summary>
        /// Creates and saves an outgoing NCTS message for the current request, then sets the
        /// request status to "034" and records the scenario ID on it. Only requests whose stored
        /// status is "000" or "906" are accepted.
        /// </summary>
        private void CreateGQueryRequestMessage()
        {
            try
            {
                if (CurrentRequest == null)
                {
                    MessageBox.Show("Niste označili zahtev!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                using (var rep = new GQRequestRepository())
                {

                    var status = rep.GetRequestStatus(CurrentRequest.RequestID);


                    if (!(status == "000" || status == "906"))
                    {
                        MessageBox.Show("Neispravan status zahteva", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }

                    // A new scenario ID is used only when the request has no earlier received
                    // message; otherwise it is replaced below by the one from that message.
                    var scenarioID = Guid.NewGuid();

                    using (var repNcts = new NCTSMessageRepository())
                    {
                        // Looks up the received message whose type GQueryRequestStatus derives
                        // from the current status. The scenario and the other parties are copied
                        // from that message.
                        var primaryMessage = repNcts.GetMessageForGQueryRequest(
                                                CurrentRequest.RequestID,
                                                GQueryRequestStatus.GetTypeForStatus(status),
                                                "RECEIVE"
                                            );


                        var message = repNcts.CreateNCTSMessage();

                        message.OperationType = "SEND";
                        message.UniqueID = Guid.NewGuid();
                        message.Version = "1.0";
                        message.Domain = "GMS";
                        message.MessageType = "ND034A";
                        message.MessageStatus = 0;
                        message.EmpID = ApplicationContext.Current.User.EmpID;
                        message.GQRequestID = CurrentRequest.RequestID;
                        message.MessageSource = "01";

                        if (primaryMessage != null)
                            scenarioID = primaryMessage.MessageParticipants.FirstOrDefault(p => p.CommAuthID == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID).ScenarioID;

                        // This party's own entry is added first, using the request ID as its
                        // reference number.
                        message.MessageParticipants.Add(new MessageParticipant
                        {
                            CommAuthID = ApplicationContext.Current.GWParameters.CommunicationAuthorizationID,
                            OrganizationID = ApplicationContext.Current.CompanyData.CompanyTIN,
                            ScenarioID = scenarioID,
                            ReferenceNumber = CurrentRequest.RequestID,
                            AppID = "",
                            AppVersion = ""
                        });

                        if (primaryMessage != null)
                        {
                            // Every other party of the earlier message is copied field by field,
                            // so the reply carries the same list of counterparts.
                            foreach (
                                var participant in
                                    primaryMessage.MessageParticipants.Where(
                                        p => p.CommAuthID != ApplicationContext.Current.GWParameters.CommunicationAuthorizationID)
                                )
                            {
                                message.MessageParticipants.Add(new MessageParticipant
                                {
                                    CommAuthID = participant.CommAuthID,
                                    OrganizationID = participant.OrganizationID,
                                    ScenarioID = participant.ScenarioID,
                                    ReferenceNumber = participant.ReferenceNumber,
                                    AppID = participant.AppID,
                                    AppVersion = participant.AppVersion
                                });
                            }
                        }


                        // The message is saved before the request's status changes. If saving
                        // throws, the request keeps its old status and the error is shown.
                        repNcts.Save();
                    }

                    rep.SetStatus(CurrentRequest.RequestID, "034");
                    // Stores the same scenario ID that was written into the new message's own
                    // participant entry.
                    rep.SetScenarioID(CurrentRequest.RequestID, scenarioID);

                }

                LoadDataInternal();

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        /// <summary>
        /// Opens a non-modal exchange panel docked at the bottom of the shell. Closing it only
        /// hides it, and the list reloads each time an exchange completes.
        /// </summary>
        private void ExchangeData()
        {
            try
            {
                DataExchangeVM viewModel = new DataExchangeVM(new GMSClientFactory());
                viewModel.ExchangeCompleted = () => LoadDataInternal();
                _uiService.ShowView<DataExchangeVM>("DataExchangeView", viewModel, ViewPosition.BottomStatic,
                    ViewLayout.StretchHorizontal | ViewLayout.StretchBottomEdge, ApplicationContext.Current.ShellViewID,
                    ViewClosingModeEnum.HideAlways, 0, 0);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ShowGMSLog()
        {
            try
            {
                NCTSLogVM viewModel = new NCTSLogVM();
                _uiService.ShowDialogView<NCTSLogVM>("NCTSLogView", viewModel, ViewPosition.TopStatic,
                    ViewLayout.Default, 0, 0);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Replaces the status filter with the statuses from the navigation event and reloads at
        /// once with the current date range.
        /// </summary>
        private void GQueryRequestNavigationChanged(GQueryRequestNavigationEventArgs e)
        {
            _selectedStatuses = e.DocumentStatuses;
            LoadDataInternal();
        }

        /// <summary>
        /// Activating a row, for example by double-clicking it, behaves exactly like the edit
        /// command, including the warning when no row is current.
        /// </summary>
        private void ItemActivated(object item)
        {
            EditRequest();
        }

        /// <summary>
        /// ItemsKeyDownCommand is bound to this handler, and it takes no action for any key.
        /// </summary>
        private void ItemsKeyDown(KeyEventArgsConverted e)
        {

        }

        private void ViewKeyDown(KeyEventArgsConverted e)
        {

        }

    }
}
