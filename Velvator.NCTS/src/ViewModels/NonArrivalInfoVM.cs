/*
 * View model behind an editing view for one non-arrival info record (DeclNonArrivalInfo) tied to a
 * declaration. CreateNew or LoadData puts the record in place, and it must be there before any
 * property setter runs. The bindable properties then write straight into the record and raise
 * change notifications. Commands save the record through the shared repository, send or withdraw
 * an ND141A message, and set the record and declaration statuses to match. RefreshData swaps in a
 * fresh repository and reloads, and it runs after each status change and at the END of every data
 * exchange reported through the event aggregator. Code-list and partner dialogs, opened by command
 * or F-key, write the chosen values back into properties by name.
 */
using GalaSoft.MvvmLight.Command;
using Velvator.Data;
using Velvator.ECCGW;
using Velvator.MasterData;
using Velvator.Model;
using Velvator.ReferenceData;
using Velvator.Shared;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace Velvator.ViewModels
{
    /// <summary>
    /// Implements IDisposable so the owner can release the repository in _repository. The record
    /// held in NonArrivalInfo is only valid while that repository lives.
    /// </summary>
    public class NonArrivalInfoVM : WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData
    {
        /// <summary>
        /// Resolved once in the constructor. Every dialog and exchange view opened here is shown
        /// through it and passed ViewID.
        /// </summary>
        private readonly IUIViewService _uiService;

        /// <summary>
        /// Save writes through this instance, so the edited record must come from it (CreateNew or
        /// LoadData). RefreshData disposes it and puts a new one here, and Dispose releases
        /// whichever instance is current.
        /// </summary>
        private NonArrivalInfoRepository _repository = new NonArrivalInfoRepository();

        /// <summary>
        /// False between an exchange's START and END progress messages, true otherwise.
        /// </summary>
        private bool _isDataExchangeEnabled;

        string _viewTitle = "";
        /// <summary>
        /// Filled by RefreshData from the repository for the current NAIID. It stays 0 until the
        /// first refresh.
        /// </summary>
        int _messageStatus = 0;

        #region Event

        /// <summary>
        /// Raised at the start of Save, before the repository writes, so anything a subscriber
        /// changes in response is included in the save.
        /// </summary>
        public event EventHandler EndEdit;
   

        #endregion

        #region Konstruktor

        /// <summary>
        /// The commands are created first, then the view service is resolved through the service
        /// locator. Data exchange starts enabled and follows the exchange's START and END.
        /// </summary>
        public NonArrivalInfoVM()
            : base()
        {
            // Commands are assigned before anything else, so they exist even if a later service
            // lookup throws.
            InitializeCommands();

            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
            IsDataExchangeEnabled = true;
            // The handler does not filter by view, so exchanges started from any view publishing
            // this event toggle IsDataExchangeEnabled here and trigger a reload.
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<NCTSExchangeProgressEvent>().Subscribe(NCTSExchangeProgressChanged);
        }

        #endregion

        #region Properties

        public RelayCommand SaveCommand { get; set; }
        public RelayCommand ConfirmCommand { get; set; }
        public RelayCommand CancelUnsentMessageCommand { get; set; }
        public RelayCommand NCTSExchangeDataCommand { get; set; }
        public RelayCommand<string> ShowCodeListCommand { get; set; }
        public RelayCommand<string> ShowPartnersCommand { get; set; }
        public RelayCommand<KeyEventArgsConverted> FieldKeyDownCommand { get; set; }


        /// <summary>
        /// No command gets a can-execute predicate. Status checks therefore happen inside the
        /// handlers, which warn and return instead of being disabled.
        /// </summary>
        private void InitializeCommands()
        {
            SaveCommand = new RelayCommand(Save);
            ConfirmCommand = new RelayCommand(Confirm);
            CancelUnsentMessageCommand = new RelayCommand(DeleteUnsentMessage);
            ShowCodeListCommand = new RelayCommand<string>(ShowCodeList);
            ShowPartnersCommand = new RelayCommand<string>(ShowPartners);
            FieldKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(FieldKeyDown);

            NCTSExchangeDataCommand = new RelayCommand(NCTSExchangeData);
        }

        private Guid _viewID = Guid.Empty;
        /// <summary>
        /// Handed to every ShowView and ShowDialogView call below. It stays Guid.Empty unless the
        /// host sets it.
        /// </summary>
        public Guid ViewID
        {
            get { return _viewID; }
            set { _viewID = value; }
        }

        public string ViewTitle
        {
            get
            {
                return _viewTitle;
            }
            set
            {
                _viewTitle = value;
                RaisePropertyChanged(() => ViewTitle);
            }
        }

        public bool IsDataExchangeEnabled
        {
            get
            {
                return _isDataExchangeEnabled;
            }
            set
            {
                _isDataExchangeEnabled = value;
                RaisePropertyChanged(() => IsDataExchangeEnabled);
            }
        }

        /// <summary>
        /// Reads the date with no null check on NonArrivalInfo, so it must only be read once a
        /// record is loaded. TC11Delivered raises its change notification.
        /// </summary>
        public bool IsTC11Delivered
        {
            get
            {
                return NonArrivalInfo.DeliveryTC11Date.HasValue;
            }
        }

        private DeclNonArrivalInfo _naInfo;
        /// <summary>
        /// Replacing the record raises no notification. RefreshData follows LoadData with
        /// RefreshAllFields so the bound fields pick up the new values.
        /// </summary>
        public DeclNonArrivalInfo NonArrivalInfo
        {
            get { return _naInfo; }
            set { _naInfo = value; }
        }

        /// <summary>
        /// Same shape as the other record-backed properties: the getter returns an empty string
        /// while no record is loaded, and the setter writes into the record directly, so it needs
        /// one.
        /// </summary>
        public string MRN
        {
            get { return NonArrivalInfo == null ? "" : NonArrivalInfo.MRN; }
            set
            {
                NonArrivalInfo.MRN = value;
                RaisePropertyChanged(() => MRN);
            }
        }

        public string DeclarationStatus
        {
            get { return NonArrivalInfo == null ? "" : NonArrivalInfo.StatusID; }
            set
            {
                NonArrivalInfo.StatusID = value;
                RaisePropertyChanged(() => DeclarationStatus);
            }
        }

        public int MessageStatus
        {
            get { return _messageStatus; }
            set
            {
                _messageStatus = value;
                RaisePropertyChanged(() => MessageStatus);
            }
        }

        /// <summary>
        /// The getter always returns an empty string and the setter drops the value, only raising a
        /// notification. The other Rep* properties and InfoAvailable follow this shape, so their
        /// fields always show empty or false.
        /// </summary>
        public string RepType
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged(() => RepType);
            }
        }

        public string PrincipalName
        {
            get { return NonArrivalInfo == null ? "" : NonArrivalInfo.HolderName; }
            set
            {
                NonArrivalInfo.HolderName = value;
                RaisePropertyChanged(() => PrincipalName);
            }
        }

        public string PrincipalStreet
        {
            get { return NonArrivalInfo == null ? "" : NonArrivalInfo.HolderStreet; }
            set
            {
                NonArrivalInfo.HolderStreet = value;
                RaisePropertyChanged(() => PrincipalStreet);
            }
        }

        public string PrincipalPostCode
        {
            get { return NonArrivalInfo == null ? "" : NonArrivalInfo.HolderPostCode; }
            set
            {
                NonArrivalInfo.HolderPostCode = value;
                RaisePropertyChanged(() => PrincipalPostCode);
            }
        }

        public string PrincipalCity
        {
            get { return NonArrivalInfo == null ? "" : NonArrivalInfo.HolderCity; }
            set
            {
                NonArrivalInfo.HolderCity = value;
                RaisePropertyChanged(() => PrincipalCity);
            }
        }

        public string PrincipalCountry
        {
            get { return NonArrivalInfo == null ? "" : NonArrivalInfo.HolderCountry; }
            set
            {
                NonArrivalInfo.HolderCountry = value;
                RaisePropertyChanged(() => PrincipalCountry);
            }
        }

        public string PrincipalTIN
        {
            get { return NonArrivalInfo == null ? "" : NonArrivalInfo.HolderID; }
            set
            {
                NonArrivalInfo.HolderID = value;
                RaisePropertyChanged(() => PrincipalTIN);
            }
        }

        public string RepNamePerson
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged(() => RepNamePerson);
            }
        }

        public string RepCapacity
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged(() => RepCapacity);
            }
        }


        public string RepName
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged(() => RepName);
            }
        }

        public string RepStreet
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged(() => RepStreet);
            }
        }

        public string RepPostCode
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged(() => RepPostCode);
            }
        }

        public string RepCity
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged(() => RepCity);
            }
        }

        public string RepCountry
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged(() => RepCountry);
            }
        }

        /// <summary>
        /// Returns the description of the first catalog country whose code equals RepCountry, or an
        /// empty string when none matches. It has no setter and raises no notification of its own.
        /// </summary>
        public string RepCountryDescr
        {
            get
            {
                Country country = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == RepCountry);
                return (country != null ? country.Descr : "");
            }
        }

        public string RepTIN
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged(() => RepTIN);
            }
        }

        public bool InfoAvailable
        {
            get { return false; }
            set
            {
                RaisePropertyChanged(() => InfoAvailable);
            }
        }


        /// <summary>
        /// Setting true on a record with no date stores DateTime.Today, and an existing date is
        /// kept. Setting false clears the date and notifies DeliveryTC11Date. Both paths end by
        /// notifying IsTC11Delivered, which is computed from the same date.
        /// </summary>
        public bool TC11Delivered
        {
            get { return NonArrivalInfo == null ? false : NonArrivalInfo.DeliveryTC11Date.HasValue; }
            set
            {
                if (value && !NonArrivalInfo.DeliveryTC11Date.HasValue)
                    NonArrivalInfo.DeliveryTC11Date = DateTime.Today;
                RaisePropertyChanged(() => TC11Delivered);
                if(value == false)
                {
                    NonArrivalInfo.DeliveryTC11Date = null;
                    RaisePropertyChanged(() => DeliveryTC11Date);

                }
                RaisePropertyChanged(() => IsTC11Delivered);
            }
        }

        /// <summary>
        /// The getter formats the stored date as dd.MM.yyyy, or gives an empty string when there is
        /// none. The setter appends " 00:00" and parses with the current culture. Input that does
        /// not parse, including an empty string, is ignored and leaves the stored date and its
        /// notification untouched.
        /// </summary>
        public string DeliveryTC11Date
        {
            get
            {
                if (NonArrivalInfo == null || !NonArrivalInfo.DeliveryTC11Date.HasValue)
                    return "";
                return NonArrivalInfo.DeliveryTC11Date.Value.ToString("dd.MM.yyyy");
            }
            set
            {
                DateTime dtValue;
                if (DateTime.TryParse(value + " 00:00", out dtValue))
                {
                    NonArrivalInfo.DeliveryTC11Date = dtValue;
                    RaisePropertyChanged(() => DeliveryTC11Date);
                }
            }
        }

        public string RefNoPresentCO
        {
            get { return NonArrivalInfo == null ? "" : NonArrivalInfo.CODestinationActual; }
            set
            {
                NonArrivalInfo.CODestinationActual = value;
                RaisePropertyChanged(() => RefNoPresentCO);
            }
        }

        /// <summary>
        /// Property and record member names are kept as they are, since views bind by these exact
        /// names.
        /// </summary>
        public string Infromation
        {
            get { return NonArrivalInfo == null ? "" : NonArrivalInfo.Infromation; }
            set
            {
                NonArrivalInfo.Infromation = value;
                RaisePropertyChanged(() => Infromation);
            }
        }



        public string ConsigneeName
        {
            get { return NonArrivalInfo == null ? "" : NonArrivalInfo.ConsigneeName; }
            set
            {
                NonArrivalInfo.ConsigneeName = value;
                RaisePropertyChanged(() => ConsigneeName);
            }
        }

        public string ConsigneeStreet
        {
            get { return NonArrivalInfo == null ? "" : NonArrivalInfo.ConsigneeStreet; }
            set
            {
                NonArrivalInfo.ConsigneeStreet = value;
                RaisePropertyChanged(() => ConsigneeStreet);
            }
        }

        public string ConsigneePostCode
        {
            get { return NonArrivalInfo == null ? "" : NonArrivalInfo.ConsigneePostCode; }
            set
            {
                NonArrivalInfo.ConsigneePostCode = value;
                RaisePropertyChanged(() => ConsigneePostCode);
            }
        }

        public string ConsigneeCity
        {
            get { return NonArrivalInfo == null ? "" : NonArrivalInfo.ConsigneeCity; }
            set
            {
                NonArrivalInfo.ConsigneeCity = value;
                RaisePropertyChanged(() => ConsigneeCity);
            }
        }

        public string ConsigneeCountry
        {
            get { return NonArrivalInfo == null ? "" : NonArrivalInfo.ConsigneeCountry; }
            set
            {
                NonArrivalInfo.ConsigneeCountry = value;
                RaisePropertyChanged(() => ConsigneeCountry);
            }
        }

        public string ConsigneeTIN
        {
            get { return NonArrivalInfo == null ? "" : NonArrivalInfo.ConsigneeID; }
            set
            {
                NonArrivalInfo.ConsigneeID = value;
                RaisePropertyChanged(() => ConsigneeTIN);
            }
        }

        public string CODept
        {
            get { return NonArrivalInfo == null ? "" : NonArrivalInfo.COEnquiryDeparture; }
            set
            {
                NonArrivalInfo.COEnquiryDeparture = value;
                RaisePropertyChanged(() => CODept);
            }
        }


        #endregion

        #region Commands

        /// <summary>
        /// The new record comes from _repository so that a later Save persists it. Only the
        /// declaration is read through a short-lived DeclarationRepository, disposed at the end of
        /// the using block. No change notifications are raised here.
        /// </summary>
        public void CreateNew(int did)
        {
            NonArrivalInfo = _repository.CreateNew();
            using (DeclarationRepository dclRep = new DeclarationRepository())
            {
                Declaration decl = dclRep.GetDeclarationFull(did);
                NonArrivalInfo.DID = decl.DID;
                NonArrivalInfo.MRN = decl.MRN;
                NonArrivalInfo.EmpID = ApplicationContext.Current.User.EmpID;
                // "000" is one of the two statuses Confirm accepts, so a freshly created record
                // can be confirmed straight away.
                NonArrivalInfo.StatusID = "000";
                NonArrivalInfo.StatusDT = DateTime.Now;
                NonArrivalInfo.CreateDT = DateTime.Now;
                NonArrivalInfo.HolderName = decl.HolderName;
                NonArrivalInfo.HolderCountry = decl.HolderCountry;
                NonArrivalInfo.HolderCity = decl.HolderCity;
                NonArrivalInfo.HolderPostCode = decl.HolderPostcode;
                NonArrivalInfo.HolderStreet = decl.HolderStreetAndNumber;
                NonArrivalInfo.HolderID = decl.HolderID;
                NonArrivalInfo.COEnquiryDeparture = decl.CODeparture;
            }
        }

        /// <summary>
        /// Replaces the record only. MessageStatus and the bound fields are refreshed by
        /// RefreshData, not here.
        /// </summary>
        public void LoadData(int did)
        {
            NonArrivalInfo = _repository.GetNonArrivalInfoFullForDeclaration(did);
        }

        /// <summary>
        /// Does nothing when no record is loaded. The old DID is read before LoadData replaces the
        /// record. MessageStatus is then fetched for the reloaded NAIID, and only afterwards are
        /// fields and commands re-notified.
        /// </summary>
        public void RefreshData()
        {
            if (NonArrivalInfo == null)
                return;

            // The reload goes through a new repository instance instead of the one that already
            // holds the earlier record.
            _repository.Dispose();
            _repository = new NonArrivalInfoRepository();
            LoadData(NonArrivalInfo.DID);
            MessageStatus = _repository.GetMessageStatus(NonArrivalInfo.NAIID);
            RefreshAllFields();
            RefreshCommandsCanExecute();
        }

        private void Save()
        {
            try
            {
                // Subscribers run first so their changes are written by the save below.
                EndEdit?.Invoke(this, EventArgs.Empty);

                _repository.Save(false);
                RefreshAllFields();
            }
            catch (Exception ex)
            {
                // Errors show the innermost exception message, and the in-memory record is left as
                // it was.
                string errStr = ExceptionExtension.GetInnerExceptionMessage(ex);
                MessageBox.Show(errStr, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Checks the record status, builds an outgoing ND141A answering the registered ND140A,
        /// stores it, then sets record and declaration statuses to "141" and reloads. Any exception
        /// is reported by message only.
        /// </summary>
        private void Confirm()
        {
            try
            {
                // The status is read by NAIID through a separate repository rather than taken from
                // the bound record.
                using (NonArrivalInfoRepository repnai = new NonArrivalInfoRepository())
                {
                    string naiStatus = repnai.GetNonArrivalInfoStatus(NonArrivalInfo.NAIID);
                    // Only "000" or "906" may proceed. Any other value warns and returns before a
                    // message is created.
                    if((naiStatus != "000") & (naiStatus != "906"))
                    {
                        MessageBox.Show("Neispravan status dokumenta", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }

                    // A fallback scenario ID, replaced below by the scenario of our own
                    // participant on the ND140A.
                    Guid scenarioID = Guid.NewGuid();

                    using (NCTSMessageRepository mesRep = new NCTSMessageRepository())
                    {
                        // Looks for the first ND140A for this declaration with MessageSource "02",
                        // with participants loaded because the reply copies them.
                        NCTSMessage messageND140 = mesRep.AllIncluding(m => m.MessageParticipants).FirstOrDefault(m => m.DID == NonArrivalInfo.DID && m.MessageType == "ND140A" 
                            && m.MessageSource == "02"); 

                        if(messageND140 == null)
                        {
                            MessageBox.Show("Da biste kreirali odgovor na uregnciju, mora biti registrovan zahtev (ND140A)!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }

                        // Type ND141A, status 0 and source "01" are exactly what
                        // DeleteUnsentMessage searches for when withdrawing an unsent reply.
                        NCTSMessage message = mesRep.CreateNCTSMessage();
                        message.OperationType = "SEND";
                        message.UniqueID = Guid.NewGuid();
                        message.Version = "1.0";
                        message.Domain = "NCTS";
                        message.MessageType = "ND141A";
                        message.MessageStatus = 0;
                        message.EmpID = ApplicationContext.Current.User.EmpID;
                        message.NAIID = NonArrivalInfo.NAIID;
                        message.DID = NonArrivalInfo.DID;
                        message.MessageSource = "01";

                        string communicationAuthorizationID = ApplicationContext.Current.GWParameters.CommunicationAuthorizationID;
                        // The reply reuses the scenario from the ND140A participant whose
                        // CommAuthID equals our own, so both messages carry the same ScenarioID.
                        if (messageND140 != null)
                            scenarioID = messageND140.MessageParticipants.FirstOrDefault(p => p.CommAuthID == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID).ScenarioID;

                        // Our own participant goes in first, with our CommAuthID, the company TIN,
                        // the chosen scenario and empty AppID and AppVersion.
                        message.MessageParticipants.Add(new MessageParticipant()
                            {
                                CommAuthID = ApplicationContext.Current.GWParameters.CommunicationAuthorizationID,
                                OrganizationID = ApplicationContext.Current.CompanyData.CompanyTIN,
                                ScenarioID = scenarioID,
                                AppID = "",
                                AppVersion = ""
                            });

                        if (messageND140 != null)
                        {
                            // Every other participant of the ND140A is copied over unchanged,
                            // ReferenceNumber included, so the reply lists the same counterparts.
                            foreach(var cm  in messageND140.MessageParticipants.Where(p => p.CommAuthID != ApplicationContext.Current.GWParameters.CommunicationAuthorizationID))
                            {
                                message.MessageParticipants.Add(new MessageParticipant()
                                {
                                    CommAuthID = cm.CommAuthID,
                                    OrganizationID = cm.OrganizationID,
                                    ScenarioID = cm.ScenarioID,
                                    ReferenceNumber = cm.ReferenceNumber,
                                    AppID = cm.AppID,
                                    AppVersion = cm.AppVersion
                                });

                            }
                        }

                        // The message is stored before either status changes. An exception in the
                        // status updates below leaves the stored message in place, and the catch
                        // only reports it.
                        mesRep.Save();
                    }

                    // Both the record and the declaration move to "141", the one status
                    // DeleteUnsentMessage accepts.
                    repnai.SetStatus(NonArrivalInfo.NAIID, "141");                    

                    DeclarationRepository decRep = new DeclarationRepository();
                    try
                    {
                        decRep.SetStatus(NonArrivalInfo.DID, "141");
                    }
                    finally
                    {
                        // Disposed in finally so the repository is released even when SetStatus
                        // throws.
                        if (decRep != null)
                            ((IDisposable)decRep).Dispose();
                    }
                    // Reloads so the view shows the new status and message status.
                    RefreshData();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Withdraws the ND141A that Confirm created while it is still unsent. It then sets the
        /// record and declaration back to the status of their latest received message, or to "000"
        /// and "140" when there is none.
        /// </summary>
        private void DeleteUnsentMessage()
        {
            try
            {
                using (NonArrivalInfoRepository repnai = new NonArrivalInfoRepository())
                {
                    string naiStatus = repnai.GetNonArrivalInfoStatus(NonArrivalInfo.NAIID);

                    // Any status other than "141" warns and returns before anything is deleted.
                    if (naiStatus != "141")
                    {
                        MessageBox.Show("Dokumentu nije postavljen odgovarajući status!\r\nBrisanje poruke nije dozvoljeno.", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }

                    string naiState = "000";
                    string declStatus = "140";
                                        
                    using (NCTSMessageRepository mesRep = new NCTSMessageRepository())
                    {
                        // Matches the fields Confirm sets on a new reply, with status 0 marking it
                        // as unsent. Participants and message data are loaded with it for the
                        // delete.
                        NCTSMessage message = mesRep.AllIncluding(m => m.MessageParticipants, m => m.NCTSMessageData)
                            .FirstOrDefault(m => m.NAIID == NonArrivalInfo.NAIID && m.MessageType == "ND141A" 
                                && m.MessageStatus == 0 
                                && m.MessageSource == "01");

                        // If no unsent reply exists, the method returns with statuses unchanged
                        // and no reload.
                        if (message == null)
                        {
                            MessageBox.Show("Neispravan status!\r\nNe postoji poruka odgovarajućeg tipa i statusa (141/0).", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                        mesRep.DeleteMessage(message);

                        // Among messages for this record with status 1 and source "02", the one
                        // with the largest MessageID decides the restored record status.
                        NCTSMessage previousMessage = mesRep.AllIncluding()
                            .OrderByDescending(m => m.MessageID)
                            .FirstOrDefault(m => m.NAIID == NonArrivalInfo.NAIID
                                && m.MessageStatus == 1
                                && m.MessageSource == "02");

                        if (previousMessage != null)
                            naiState = DeclarationStatusNom.GetStatusForType(previousMessage.MessageType);

                        // The same lookup by DID decides the declaration status independently. For
                        // example, when only a received ND140A exists for the declaration, it gets
                        // GetStatusForType("ND140A"), while the record falls back to "000" if no
                        // received message carries its NAIID.
                        NCTSMessage previousDeclMessage = mesRep.AllIncluding()
                            .OrderByDescending(m => m.MessageID)
                            .FirstOrDefault(m => m.DID == NonArrivalInfo.DID
                                && m.MessageStatus == 1
                                && m.MessageSource == "02");

                        if (previousDeclMessage != null)
                            declStatus = DeclarationStatusNom.GetStatusForType(previousDeclMessage.MessageType);

                    }

                    repnai.SetStatus(NonArrivalInfo.NAIID, naiState);
                    
                    DeclarationRepository decRep = new DeclarationRepository();
                    try
                    {
                        decRep.SetStatus(NonArrivalInfo.DID, declStatus);
                    }
                    finally
                    {
                        if (decRep != null)
                            ((IDisposable)decRep).Dispose();
                    }
                }

                // Runs after the outer repository is disposed, and only when the delete went
                // through.
                RefreshData();
            }
            catch (Exception e)
            {
                MessageBox.Show(ExceptionExtension.GetInnerExceptionMessage(e), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

       

        #endregion

        #region Data Exchange

        /// <summary>
        /// The completion callback is left empty. The reload happens through the END progress event
        /// handled in NCTSExchangeProgressChanged.
        /// </summary>
        private void NCTSExchangeData()
        {
            try
            {
                DataExchangeVM dataExchangeVM = new DataExchangeVM(new NCTSClientFactory());
                dataExchangeVM.ExchangeCompleted = () =>
                    {
                    };
                _uiService.ShowView<DataExchangeVM>(
                    "DataExchangeView",
                    dataExchangeVM,
                    ViewPosition.Center,
                    ViewLayout.Maximized,
                ViewID,
                ViewClosingModeEnum.AlwaysClosable);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// START disables the exchange command binding and END re-enables it and reloads the
        /// record. Other message codes are ignored.
        /// </summary>
        private void NCTSExchangeProgressChanged(DataExchangeArgs e)
        {
            if (e.MessageCode == "START")
                IsDataExchangeEnabled = false;

            if (e.MessageCode == "END")
            {
                IsDataExchangeEnabled = true;
                RefreshData();
            }
                
        }


        #endregion

        #region Code List / Partners

        /// <summary>
        /// The key has the form field#codelist. For example "PrincipalCountry#CL" splits into
        /// fieldID "PrincipalCountry" and codeListID "CL". A null or empty key, or one without a
        /// second part, returns without opening anything.
        /// </summary>
        private void ShowCodeList(string codelistKey)
        {
            try
            {
                if (String.IsNullOrEmpty(codelistKey))
                    return;

                CodeListSelectionVM articleListVM = new CodeListSelectionVM();
                string[] infoPart = codelistKey.Split('#');
                string fieldID = infoPart.Count() > 0 ? infoPart[0] : "";
                string codeListID = infoPart.Count() > 1 ? infoPart[1] : "";

                if (codeListID == "")
                    return;

                articleListVM.SetupCodeList(codeListID);
                articleListVM.CodeSelected = (c, d) =>
                    {
                        // fieldID is already the part before '#', so ParsePropertyName returns it
                        // unchanged here. An unknown property name makes GetPropertyByName return
                        // null and the selection is dropped.
                        var prop = GetPropertyByName(ParsePropertyName(fieldID));
                        if (prop != null)
                        {
                            // The selected code is parsed to the property's numeric type with the
                            // current culture, and string properties receive it as is.
                            if (prop.PropertyType == typeof(int?) | prop.PropertyType == typeof(int))
                            {
                                prop.SetValue(this, int.Parse(c), null);
                            }
                            else if (prop.PropertyType == typeof(decimal) | prop.PropertyType == typeof(decimal?))
                            {
                                prop.SetValue(this, decimal.Parse(c), null);
                            }
                            else if (prop.PropertyType == typeof(double) | prop.PropertyType == typeof(double?))
                            {
                                prop.SetValue(this, double.Parse(c), null);
                            }
                            else
                            {
                                prop.SetValue(this, c, null);
                            }
                        }

                    };

                _uiService.ShowDialogView<CodeListSelectionVM>("CodeListView", articleListVM, ViewPosition.MiddleRight, ViewLayout.Restored, ViewID);

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// PartnersSource "02" picks the external partner list, and any other value the internal
        /// one.
        /// </summary>
        private void ShowPartners(string codelistKey)
        {
            if (ApplicationContext.Current.AppParameters.PartnersSource == "02")
                ShowExternalPartners(codelistKey);
            else
                ShowInternalPartners(codelistKey);
        }

        private void ShowExternalPartners(string codelistKey)
        {
            try
            {
                PartnerExternalSelectionVM partnerListVM = new PartnerExternalSelectionVM();
                // fieldID is the part before '#', or the whole key when there is none, as with the
                // names passed from ProcessF4Command. A null key throws and is reported by the
                // catch.
                string[] infoPart = codelistKey.Split('#');
                string fieldID = infoPart.Count() > 0 ? infoPart[0] : "";
                string codeListID = infoPart.Count() > 1 ? infoPart[1] : "";
                partnerListVM.PartnerSelected = (partner) => { PartnerSelected(partner, fieldID); };
                _uiService.ShowDialogView<PartnerExternalSelectionVM>("PartnersExternalListView", partnerListVM, ViewPosition.MiddleRight, ViewLayout.Restored, ViewID);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ShowInternalPartners(string codelistKey)
        {
            try
            {
                PartnerSelectionVM partnerListVM = new PartnerSelectionVM();
                string[] infoPart = codelistKey.Split('#');
                string fieldID = infoPart.Count() > 0 ? infoPart[0] : "";
                string codeListID = infoPart.Count() > 1 ? infoPart[1] : "";
                partnerListVM.PartnerSelected = (partner) => { PartnerSelected(partner, fieldID); };
                _uiService.ShowDialogView<PartnerSelectionVM>("PartnersListView", partnerListVM, ViewPosition.MiddleRight, ViewLayout.Restored, ViewID);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Any of the listed consignee fields fills all six consignee properties, country included,
        /// from the chosen partner. Field IDs not listed, such as the consignor names F4 can pass,
        /// change nothing.
        /// </summary>
        private void PartnerSelected(PartnerWrapper partner, string fieldID)
        {
            switch (fieldID)
            {
                case "ConsigneeTIN":
                case "ConsigneeName":
                case "ConsigneeStreet":
                case "ConsigneeCity":
                case "ConsigneePostCode":
                    ConsigneeTIN = partner.TIN;
                    ConsigneeName = partner.Name;
                    ConsigneeStreet = partner.Address;
                    ConsigneeCity = partner.City;
                    ConsigneePostCode = partner.PostCode;
                    ConsigneeCountry = partner.Country;
                    break;
            }
        }

        #endregion

        #region Shortcut Key Processing
        /// <summary>
        /// F1 and F2 get the raw SenderFieldID, keeping the '#' code-list part that ShowCodeList
        /// needs. F3 and F4 get only the property name. F7 and all other keys do nothing.
        /// </summary>
        private void FieldKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case Key.F1:
                    ProcessF1Command(e.SenderFieldID);
                    break;
                case Key.F2:
                    ProcessF2Command(e.SenderFieldID);
                    break;
                case Key.F3:
                    ProcessF3Command(ParsePropertyName(e.SenderFieldID));
                    break;
                case Key.F4:
                    ProcessF4Command(ParsePropertyName(e.SenderFieldID));
                    break;
                case Key.F7:
                    break;
            }
        }

        private void ProcessF1Command(string fieldID)
        {
        }

        private void ProcessF2Command(string fieldID)
        {
            ShowCodeList(fieldID);
        }

        private void ProcessF3Command(string fieldID)
        {
        }

        /// <summary>
        /// "Guarantees" does nothing. The partner fields open the partner picker, whose result
        /// PartnerSelected applies only for consignee fields.
        /// </summary>
        private void ProcessF4Command(string fieldID)
        {
            switch (fieldID)
            {
                case "Guarantees":
                    break;
                case "ConsignorTIN":
                case "ConsignorName":
                case "ConsigneeTIN":
                case "ConsigneeName":
                case "GIConsignorTIN":
                case "GIConsignorName":
                case "GIConsigneeTIN":
                case "GIConsigneeName":
                    ShowPartners(fieldID);
                    break;

            }
        }

        /// <summary>
        /// Returns the text before the first '#', for example "ConsigneeTIN#X" gives
        /// "ConsigneeTIN", or the whole ID when there is no '#'. A null ID throws.
        /// </summary>
        private string ParsePropertyName(string fieldID)
        {
            if (!fieldID.Contains("#"))
                return fieldID;

            return fieldID.Substring(0, fieldID.IndexOf("#"));
        }
        #endregion

        #region Functions

        /// <summary>
        /// Looks up a public property by exact, case-sensitive name on the runtime type, returning
        /// null when none exists.
        /// </summary>
        private PropertyInfo GetPropertyByName(string propName)
        {
            Type viewModelType = this.GetType();
            PropertyInfo prop = viewModelType.GetProperty(propName);
            return prop;
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Releases only the current repository, the one RefreshData last created if it has run.
        /// </summary>
        public void Dispose()
        {
            _repository.Dispose();
        }

        #endregion

        
    }
}
