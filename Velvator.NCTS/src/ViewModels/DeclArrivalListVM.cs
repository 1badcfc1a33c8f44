/*
 * Backs a list screen of arrival notices. It loads the notices whose status is in a selected set
 * and whose notification date lies between DateFrom and DateTo, and keeps one current notice whose
 * NCTS messages are loaded whenever the selection changes. Commands open editor and dialog views
 * through the injected UI service, delete a declaration, or queue outgoing ND007A and ND044A
 * messages that reuse the participants of an earlier received message and then move the
 * declaration to a new status. Each command that changes data ends with LoadDataInternal, which
 * rebuilds the list and restores the previous row position. Event aggregator subscriptions replace
 * the status filter and toggle data exchange while an exchange runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism.Events;
using System.Windows.Data;
using Velvator.Data;
using Velvator.Model;
using Velvator.ECCGW;
using Velvator.Shared;

namespace Velvator.ViewModels
{
    /// <summary>
    /// Exported under a contract name with a shared creation policy, so MEF hands every importer of
    /// this contract the same instance, and its status filter, dates and selection persist between
    /// uses of the screen.
    /// </summary>
    [Export("DeclArrivalListVM", typeof(ViewModelBase))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DeclArrivalListVM : ViewModelBase
    {
        /// <summary>
        /// Used only to read the notice list. Writes go through short-lived repositories created in
        /// using blocks inside each command.
        /// </summary>
        private readonly ArrivalNoticeViewRepository _repository = new ArrivalNoticeViewRepository();
        private readonly IUIViewService _uiService;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Status filter for the list. It is null until a navigation event supplies one, or until
        /// the first load, when LoadDataInternal defaults it to a one-entry list holding "025".
        /// </summary>
        private List<string> _selectedStatuses;

        #region Constructor

        [ImportingConstructor]
        public DeclArrivalListVM(IUIViewService uiService, IEventAggregator eventAggregator)
        {
            _uiService = uiService;
            _eventAggregator = eventAggregator;

            // Starts enabled. Only START and END exchange progress events change it afterwards.
            IsDataExchangeEnabled = true;
            InitializeCommands();
            SubscribeEventAggregator();

            // The constructor sets only today's date range and loads nothing. The first load comes
            // from LoadDataCommand, a navigation event, F5 or setting DatePeriod.
            SetUpDates();
        }

        #endregion

        #region Commands

        public RelayCommand LoadDataCommand { get; set; }
        public RelayCommand AddNewArrivalCommand { get; set; }
        public RelayCommand EditCommand { get; set; }
        public RelayCommand DeleteCommand { get; set; }
        public RelayCommand CreateSendMessageCommand { get; set; }
        public RelayCommand CancelUnsentMessageCommand { get; set; }
        public RelayCommand CreateUnloadMessageCommand { get; set; }
        public RelayCommand LoadDetailsCommand { get; set; }
        public RelayCommand ShowErrorsCommand { get; set; }
        public RelayCommand NCTSExchangeDataCommand { get; set; }
        public RelayCommand ShowNCTSLogCommand { get; set; }
        public RelayCommand<object> ItemActivatedCommand { get; set; }
        public RelayCommand<KeyEventArgsConverted> ItemsKeyDownCommand { get; set; }
        public RelayCommand<object> MessageItemActivatedCommand { get; set; }

        #endregion

        /// <summary>
        /// None of the commands has a CanExecute predicate, so each handler checks its own
        /// preconditions, such as a selected notice, and reports failures in a message box.
        /// </summary>
        private void InitializeCommands()
        {
            LoadDataCommand = new RelayCommand(LoadDataInternal);
            AddNewArrivalCommand = new RelayCommand(AddNewArrival);
            EditCommand = new RelayCommand(EditDeclaration);
            DeleteCommand = new RelayCommand(DeleteDeclaration);
            CreateSendMessageCommand = new RelayCommand(CreateNewNCTSMessageForSending);
            CancelUnsentMessageCommand = new RelayCommand(DeleteUnsentMessage);
            CreateUnloadMessageCommand = new RelayCommand(CreateNewMessageForUnload);
            ShowErrorsCommand = new RelayCommand(ShowErrorMessages);
            NCTSExchangeDataCommand = new RelayCommand(NCTSExchangeData);
            ShowNCTSLogCommand = new RelayCommand(ShowNCTSLog);

            LoadDetailsCommand = new RelayCommand(LoadDetails);
            ItemActivatedCommand = new RelayCommand<object>(ItemActivated);
            ItemsKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(ItemsKeyDown);
            MessageItemActivatedCommand = new RelayCommand<object>(ShowMessageData);
        }

        /// <summary>
        /// Both handlers run on this shared instance, so every published navigation or exchange
        /// progress event reaches the one list screen.
        /// </summary>
        private void SubscribeEventAggregator()
        {
            _eventAggregator.GetEvent<DeclarationNavigationEvent>().Subscribe(DeclarationsNavigationChanged);
            _eventAggregator.GetEvent<NCTSExchangeProgressEvent>().Subscribe(NCTSExchangeProgressChanged);
        }

        #region Properties

        private bool _isDataLoading;
        /// <summary>
        /// Cleared in the finally blocks of LoadDataInternal and EditDeclaration, so an exception
        /// never leaves the busy indicator on.
        /// </summary>
        public bool IsDataLoading
        {
            get { return _isDataLoading; }
            set
            {
                _isDataLoading = value;
                RaisePropertyChanged("IsDataLoading");
            }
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

        /// <summary>
        /// Bound to enable or disable data exchange. NCTSExchangeProgressChanged turns it off
        /// between the START and END events.
        /// </summary>
        private bool _isDataExchangeEnabled;
        public bool IsDataExchangeEnabled
        {
            get { return _isDataExchangeEnabled; }
            set
            {
                _isDataExchangeEnabled = value;
                RaisePropertyChanged("IsDataExchangeEnabled");
            }
        }

        private int _datePeriod;
        public int DatePeriod
        {
            get { return _datePeriod; }
            set
            {
                _datePeriod = value;
                RaisePropertyChanged("DatePeriod");

                // Setting the period moves DateFrom back from the current DateTo and reloads at
                // once. With a period of 7 and DateTo 23:59:59 on the 10th, DateFrom becomes
                // midnight on the 3rd.
                SetUpPeriod();
            }
        }

        private DateTime _dateFrom;
        public DateTime DateFrom
        {
            get { return _dateFrom; }
            set
            {
                _dateFrom = value;
                RaisePropertyChanged("DateFrom");
            }
        }

        private DateTime _dateTo;
        public DateTime DateTo
        {
            get { return _dateTo; }
            set
            {
                _dateTo = value;
                RaisePropertyChanged("DateTo");
            }
        }

        private ListCollectionView _arrivalNotices;
        public ListCollectionView ArrivalNotices
        {
            get { return _arrivalNotices; }
            set
            {
                _arrivalNotices = value;
                RaisePropertyChanged("ArrivalNotices");
            }
        }

        /// <summary>
        /// Assigning a notice, including the same one again, triggers a fresh NCTS message load.
        /// Assigning null leaves the previously shown messages in place, because LoadNCTSMessages
        /// returns early.
        /// </summary>
        private vArrivalNotice _currentArrivalNotice;
        public vArrivalNotice CurrentArrivalNotice
        {
            get { return _currentArrivalNotice; }
            set
            {
                _currentArrivalNotice = value;
                RaisePropertyChanged("CurrentArrivalNotice");
                LoadDetails();
            }
        }

        private ListCollectionView _nctsMessages;
        public ListCollectionView NCTSMessages
        {
            get { return _nctsMessages; }
            set
            {
                _nctsMessages = value;
                RaisePropertyChanged("NCTSMessages");
            }
        }

        #endregion

        #region General

        /// <summary>
        /// Covers the whole current day. At 14:30 on the 10th, DateFrom becomes 00:00:00 and DateTo
        /// 23:59:59 on the 10th.
        /// </summary>
        private void SetUpDates()
        {
            DateFrom = DateTime.Now.Date;
            DateTo = DateTime.Now.Date.AddHours(23).AddMinutes(59).AddSeconds(59);
        }

        /// <summary>
        /// The period counts back from DateTo, not from now, and .Date truncates to midnight. With
        /// DatePeriod 0, DateFrom becomes the midnight that starts DateTo's day.
        /// </summary>
        private void SetUpPeriod()
        {
            DateFrom = DateTo.AddDays(-DatePeriod).Date;
            LoadDataInternal();
        }

        #endregion

        #region Data loading

        private void LoadDataInternal()
        {
            try
            {
                // Defaults to the first row when there is no previous view or no current item, as
                // on the first load.
                int prevIndex = 0;

                if (ArrivalNotices != null && ArrivalNotices.CurrentItem != null)
                {
                    prevIndex = ArrivalNotices.CurrentPosition;
                }

                // Applied only when no navigation event has set a filter yet.
                if (_selectedStatuses == null)
                {
                    _selectedStatuses = new List<string> { "025" };
                }

                // Both date bounds are inclusive. Replacing ArrivalNotices raises a change
                // notification, so bound controls switch to the new view.
                ArrivalNotices = new ListCollectionView(_repository.GetArrivalNotices(d => _selectedStatuses.Contains(d.StatusID) & 
                        d.ArrNotificationDate >= DateFrom & d.ArrNotificationDate <= DateTo));
                // Each load creates a new view, so the handler is attached to that new view only.
                ArrivalNotices.CurrentChanged += ArrivalNotices_CurrentChanged;

                // A saved position past the last item (e.g. after the last row was deleted) falls
                // back to the last item.
                if (ArrivalNotices.Count == 0 || prevIndex >= ArrivalNotices.Count)
                {
                    // With an empty view, MoveCurrentToLast leaves no current item. With five rows
                    // left and a saved position of 5, the current row becomes index 4.
                    ArrivalNotices.MoveCurrentToLast();
                }
                else
                {
                    ArrivalNotices.MoveCurrentToPosition(prevIndex);
                }
            }
            catch (Exception ex)
            {
                // Shows the message from GetInnerExceptionMessage rather than the outer
                // exception's message. The finally block clears IsDataLoading whether or not the
                // load failed.
                MessageBox.Show(ex.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                IsDataLoading = false;
            }
        }

        private void ArrivalNotices_CurrentChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region Data operations

        /// <summary>
        /// Opens the editor non-modally in create mode, 940 wide. The list is not reloaded here, so
        /// new data appears only after a later reload.
        /// </summary>
        private void AddNewArrival()
        {
            var viewModel = new DeclArrivalVM();
            viewModel.CreateNew();
            _uiService.ShowView<DeclArrivalVM>("DeclArrivalView", viewModel, ViewPosition.CurrentScreen, ViewLayout.Normalized, 940, 0);
        }

        /// <summary>
        /// Opens the editor for the current notice's DAID in a non-modal view. The list is not
        /// reloaded here.
        /// </summary>
        private void EditDeclaration()
        {

            try
            {
                if (CurrentArrivalNotice == null)
                {
                    MessageBox.Show("Niste označili deklaraciju!", "Upozorenje", MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                    return;
                }
                IsDataLoading = true;
                var viewModel = new DeclArrivalVM();
                viewModel.LoadData(CurrentArrivalNotice.DAID);
                _uiService.ShowView<DeclArrivalVM>("DeclArrivalView", viewModel, ViewPosition.CurrentScreen, ViewLayout.Normalized, 940, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                IsDataLoading = false;
            }
            
        }

        /// <summary>
        /// Deletes only after an explicit Yes. The reload that follows usually falls back to the
        /// last row, or to none when the list becomes empty.
        /// </summary>
        private void DeleteDeclaration()
        {
            try
            {
                if (CurrentArrivalNotice == null)
                {
                    MessageBox.Show("Niste označili deklaraciju!", "Upozorenje", MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                    return;
                }

                if (MessageBox.Show("Da li ste sigurni da želite da obrišete deklaraciju?", "Potvrdi", MessageBoxButton.YesNo,
                     MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    return;
                }
                using (var repository = new DeclarationArrivalRepository())
                {
                    repository.Delete(CurrentArrivalNotice.DAID);
                }
                LoadDataInternal();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void CreateNewNCTSMessageForSending()
        {
            try
            {
                if (CurrentArrivalNotice == null)
                {
                    MessageBox.Show("Niste označili deklaraciju!", "Upozorenje", MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                    return;
                }

                //Authorisation
                if (ApplicationContext.Current.CompanyData.CompanyTIN == "104305502")
                {
                    var service = new ArrivalAuthorizationService();  
                    var result = service.AuthorizeArrivalNoticeMessage(CurrentArrivalNotice.MRN, ApplicationContext.Current.GWParameters.CommunicationAuthorizationID);
                    if (result != 1)
                    {
                        MessageBox.Show("Postupak istovara nije autorizovan!" + Environment.NewLine + result, "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Exclamation); 
                        return; 
                    } 
                }

                using (var repository = new DeclarationArrivalRepository())
                {
                    // Sending is allowed only from status "000" or "906". The status is read from
                    // the repository, not from the possibly stale list row.
                    var status = repository.GetDeclarationStatus(CurrentArrivalNotice.DAID);
                    if (status != "000" & status != "906")
                    {
                        MessageBox.Show("Neispravan status deklaracije", "Upozorenje", MessageBoxButton.OK,
                            MessageBoxImage.Exclamation);
                        return;
                    }

                    // A new scenario is used unless an earlier received message exists, in which
                    // case its scenario ID replaces this one.
                    var scenarioID = Guid.NewGuid();

                    using (var messageRepository = new NCTSMessageRepository())
                    {
                        // Looks up the received message whose type DeclarationStatusNom maps from
                        // the current status. Its participants define who else takes part in the
                        // exchange.
                        var existingMessage = messageRepository.GetMessageForDeclarationArrival(CurrentArrivalNotice.DAID,
                            DeclarationStatusNom.GetTypeForStatus(status), "RECEIVE");

                        // Operation SEND, status 0, source "01" and type ND007A are exactly what
                        // DeleteUnsentMessage searches for. Changing any of them stops that
                        // command from finding the unsent message.
                        var newMessage = messageRepository.CreateNCTSMessage();
                        newMessage.OperationType = "SEND";
                        newMessage.UniqueID = Guid.NewGuid();
                        newMessage.Version = "1.0";
                        newMessage.Domain = "NCTS";
                        newMessage.MessageType = "ND007A";
                        newMessage.MessageStatus = 0;
                        newMessage.EmpID = ApplicationContext.Current.User.EmpID;
                        newMessage.DID = CurrentArrivalNotice.DID;
                        newMessage.DAID = CurrentArrivalNotice.DAID;
                        newMessage.MessageSource = "01";

                        // Takes the scenario ID of this installation's own participant in the
                        // received message, so the new message continues the same scenario.
                        if (existingMessage != null)
                            scenarioID = existingMessage.MessageParticipants.FirstOrDefault(p => p.CommAuthID == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID).ScenarioID;

                        //sender participant
                        newMessage.MessageParticipants.Add(new MessageParticipant
                        {
                            CommAuthID = ApplicationContext.Current.GWParameters.CommunicationAuthorizationID,
                            OrganizationID = ApplicationContext.Current.CompanyData.CompanyTIN,
                            ScenarioID = scenarioID,
                            ReferenceNumber = CurrentArrivalNotice.MRN,
                            AppID = "",
                            AppVersion = ""
                        });

                        //other participants
                        if (existingMessage != null)
                        {
                            // Copies every other participant from the received message field by
                            // field, keeping their own scenario IDs and reference numbers.
                            foreach (var p in existingMessage.MessageParticipants.Where(p => p.CommAuthID != ApplicationContext.Current.GWParameters.CommunicationAuthorizationID))
                            {
                                newMessage.MessageParticipants.Add(new MessageParticipant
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

                        // Saved before the declaration is updated. If Save throws, the status and
                        // scenario stay unchanged and the error is shown.
                        messageRepository.Save();
                    }

                    // The declaration takes status "007" and the scenario ID that the message
                    // carries, so later messages for it can continue the same scenario.
                    repository.SetStatus(CurrentArrivalNotice.DAID, "007");
                    repository.SetScenarioID(CurrentArrivalNotice.DAID, scenarioID);
                }
                LoadDataInternal();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Removes the queued ND007A message and resets the declaration's status to the one implied
        /// by the latest received message.
        /// </summary>
        private void DeleteUnsentMessage()
        {
            try
            {
                if (CurrentArrivalNotice == null)
                {
                    MessageBox.Show("Niste označili dokument!", "Upozorenje", MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                    return;
                }

                using (var repository = new DeclarationArrivalRepository())
                {
                    // Fallback status used when no received message remains for the declaration.
                    var status = "000";

                    using (var messageRepository = new NCTSMessageRepository())
                    {
                        // Finds the unsent ND007A message queued by CreateNewNCTSMessageForSending
                        // (status 0, source "01"). Queued ND044A messages do not match and cannot
                        // be cancelled here.
                        var nextMessage = messageRepository.AllIncluding(m => m.MessageParticipants, m => m.NCTSMessageData)
                             .FirstOrDefault(m => m.DAID == CurrentArrivalNotice.DAID &&
                                 m.MessageType == "ND007A" && m.MessageStatus == 0 && m.MessageSource == "01");

                        if (nextMessage == null)
                        {
                            MessageBox.Show("Neispravan status!" + Environment.NewLine + "Ne postoji poruka odgovarajućeg tipa i statusa (007/0).", "Upozorenje", MessageBoxButton.OK,
                                MessageBoxImage.Exclamation);
                            return;
                        }

                        messageRepository.DeleteMessage(nextMessage);

                        // After deletion, the newest message by MessageID with status 1 and source
                        // "02" sets the restored status through GetStatusForType. If there is
                        // none, the status stays "000".
                        var currentMessage = messageRepository.AllIncluding().OrderByDescending(m => m.MessageID)
                            .FirstOrDefault(m => m.DAID == CurrentArrivalNotice.DAID &&
                                m.MessageStatus == 1 && m.MessageSource == "02");

                        if (currentMessage != null)
                            status = DeclarationStatusNom.GetStatusForType(currentMessage.MessageType);
                    }

                    // Written only after the message repository is disposed, so a failure during
                    // deletion skips the status change.
                    repository.SetStatus(CurrentArrivalNotice.DAID, status);
                }
                LoadDataInternal();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Queues an ND044A message for the current declaration and moves it to status "044".
        /// </summary>
        private void CreateNewMessageForUnload()
        {
            try
            {
                if (CurrentArrivalNotice == null)
                {
                    MessageBox.Show("Niste označili deklaraciju!", "Upozorenje", MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                    return;
                }

                using (var repository = new DeclarationArrivalRepository())
                {
                    var status = repository.GetDeclarationStatus(CurrentArrivalNotice.DAID);
                    // Allowed only from status "043", "007" or "906".
                    if (status != "043" 
                        & status != "007"
                        & status != "906")
                    {
                        MessageBox.Show("Neispravan status deklaracije", "Upozorenje", MessageBoxButton.OK,
                            MessageBoxImage.Exclamation);
                        return;
                    }

                    // From status "007" the user must confirm once more before continuing. From
                    // "043" or "906" no confirmation is asked.
                    if (status == "007" && MessageBox.Show("Prijava nema dozvolu za istovar." +
                        Environment.NewLine + "Da li ste sigurni da želite da pošaljete staus 044?", "Potvrdi", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        return;
                    }

                    bool unloadExists;

                    using (var unloadRepository = new DeclarationUnloadRepository())
                    {
                        // At least one unload report row for this DAID must exist before anything
                        // is created.
                        unloadExists = unloadRepository.All.Any(l => l.DAID == CurrentArrivalNotice.DAID);

                        if (!unloadExists)
                        {
                            MessageBox.Show("Nema izveštaja o istovaru za slanje!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            return;
                        }
                    }

                    var scenarioID = Guid.NewGuid();

                    using (var messageRepository = new NCTSMessageRepository())
                    {
                        var existingMessage = messageRepository.GetMessageForDeclarationArrival(CurrentArrivalNotice.DAID,
                            DeclarationStatusNom.GetTypeForStatus(status), "RECEIVE");

                        // Built the same way as the ND007A message in
                        // CreateNewNCTSMessageForSending, with the same scenario and participant
                        // rules, but with message type ND044A.
                        var message = messageRepository.CreateNCTSMessage();
                        message.OperationType = "SEND";
                        message.UniqueID = Guid.NewGuid();
                        message.Version = "1.0";
                        message.Domain = "NCTS";
                        message.MessageType = "ND044A";
                        message.MessageStatus = 0;
                        message.EmpID = ApplicationContext.Current.User.EmpID;
                        message.DID = CurrentArrivalNotice.DID;
                        message.DAID = CurrentArrivalNotice.DAID;
                        message.MessageSource = "01";

                        if (existingMessage != null)
                            scenarioID = existingMessage.MessageParticipants.FirstOrDefault(p => p.CommAuthID == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID).ScenarioID;

                        //sender participant
                        message.MessageParticipants.Add(new MessageParticipant
                        {
                            CommAuthID = ApplicationContext.Current.GWParameters.CommunicationAuthorizationID,
                            OrganizationID = ApplicationContext.Current.CompanyData.CompanyTIN,
                            ScenarioID = scenarioID,
                            ReferenceNumber = CurrentArrivalNotice.MRN,
                            AppID = "",
                            AppVersion = ""
                        });

                        //other participants
                        if (existingMessage != null)
                        {
                            foreach (var p in existingMessage.MessageParticipants.Where(p => p.CommAuthID != ApplicationContext.Current.GWParameters.CommunicationAuthorizationID))
                            {
                                message.MessageParticipants.Add(new MessageParticipant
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

                        messageRepository.Save();
                    }

                    // Status "044" and the scenario ID are stored only after the message is saved.
                    repository.SetStatus(CurrentArrivalNotice.DAID, "044");
                    repository.SetScenarioID(CurrentArrivalNotice.DAID, scenarioID);
                }
                LoadDataInternal();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Opens the modal error list, but only for declarations whose current status is "906".
        /// </summary>
        private void ShowErrorMessages()
        {
            try
            {
                if (CurrentArrivalNotice == null)
                {
                    MessageBox.Show("Niste označili dokument!", "Upozorenje", MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                    return;
                }
                string status;
                using (var repository = new DeclarationArrivalRepository())
                {
                    status = repository.GetDeclarationStatus(CurrentArrivalNotice.DAID);

                    if (status != "906")
                    {
                        MessageBox.Show("Neispravan status dokumenta!", "Upozorenje", MessageBoxButton.OK,
                            MessageBoxImage.Exclamation);
                        return;
                    }
                }
                var viewModel = new DeclErrorsVM();
                viewModel.LoadErrorsForArrivalNotice(CurrentArrivalNotice.DAID);
                _uiService.ShowDialogView<DeclErrorsVM>("DeclErrorsView", viewModel, ViewPosition.CurrentScreen, ViewLayout.Default, 0, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void LoadDetails()
        {
            LoadNCTSMessages();
        }

        /// <summary>
        /// Shows the NCTS messages of the current notice. The loader is constructed with "02".
        /// </summary>
        private void LoadNCTSMessages()
        {
            if (CurrentArrivalNotice == null) return;

            IsMessagesLoading = true;

            using (var loader = new DeclMessageLoader("02"))
            {
                loader.MessagesLoaded = list =>
                {
                    try
                    {
                        // The list is shown only if its first message belongs to the notice that
                        // is current when the callback runs. An empty list, or one for a notice
                        // the user has since left, clears NCTSMessages.
                        if (list.FirstOrDefault() != null && list.FirstOrDefault().DAID == CurrentArrivalNotice.DAID)
                        {
                            NCTSMessages = new ListCollectionView(list);
                        }
                        else
                        {
                            NCTSMessages = null;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally 
                    {
                        // Always clears the loading flag, even when assigning the view throws.
                        IsMessagesLoading = false;   
                    }
                    
                };
                loader.Load(CurrentArrivalNotice.DAID);
            }
        }

        /// <summary>
        /// The command parameter is ignored. The message comes from the current item of
        /// NCTSMessages, and nothing happens when there is no list or no current item.
        /// </summary>
        private void ShowMessageData(object item)
        {
            if (NCTSMessages == null || NCTSMessages.CurrentItem == null) return;
            var message = NCTSMessages.CurrentItem as NCTSMessage;

            try
            {
                var viewModel = new NCTSMessageVM();
                viewModel.LoadMessage(message.MessageID);

                _uiService.ShowDialogView<NCTSMessageVM>("NCTSMessageView", viewModel, ViewPosition.CurrentScreen, ViewLayout.Default, 780, 800);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        #region Data synchronization

        /// <summary>
        /// Opens the exchange view maximized on the primary screen. ExchangeCompleted reloads the
        /// list so that statuses changed by the exchange become visible.
        /// </summary>
        private void NCTSExchangeData()
        {
            try
            {
                var viewModel = new DataExchangeVM(new NCTSClientFactory());
                viewModel.ExchangeCompleted = () =>
                    {
                        LoadDataInternal();
                    };
                _uiService.ShowView<DataExchangeVM>("DataExchangeView", viewModel, ViewPosition.PrimaryScreen, ViewLayout.Maximized, 0, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Opens the NCTS log as a modal dialog in list layout.
        /// </summary>
        private void ShowNCTSLog()
        {
            try
            {
                var viewModel = new NCTSLogVM();
                _uiService.ShowDialogView<NCTSLogVM>("NCTSLogView", viewModel, ViewPosition.CurrentScreen, ViewLayout.List, 0, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Only the START and END codes matter. Any other progress code leaves the flag as it is.
        /// </summary>
        private void NCTSExchangeProgressChanged(DataExchangeArgs e)
        {
            if (e.MessageCode == "START")
                IsDataExchangeEnabled = false;

            if (e.MessageCode == "END")
                IsDataExchangeEnabled = true;
        }

        /// <summary>
        /// The event's status list becomes the filter as received, and the list reloads with the
        /// current dates and the previous row position.
        /// </summary>
        private void DeclarationsNavigationChanged(DeclarationNavigationEventArgs e)
        {
            _selectedStatuses = e.DocumentStatuses;
            LoadDataInternal();
        }


        /// <summary>
        /// Activating a row opens the editor for the current notice. The activated item itself is
        /// not used.
        /// </summary>
        private void ItemActivated(object item)
        {
            EditDeclaration();
        }

        /// <summary>
        /// Only F5 is handled. It reloads the list and keeps the current row position when
        /// possible.
        /// </summary>
        private void ItemsKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case Key.F5:
                    LoadDataInternal();
                    break;
            }
        }

        #endregion
    }
}
