/*
 * Drives a WPF form for editing one arrival notice record and its list of incidents, called events
 * here. LoadArrivalNotice fetches the record through a repository and wraps its incidents in a
 * ListCollectionView. The view's current item feeds every Event* and TS* property, and a change of
 * the current item rebuilds the seal and container views for that event. Relay commands for
 * saving, adding, deleting and moving between events check the record's status and the event count
 * and position. Lookup dialogs shown through IUIViewService write the chosen values back into this
 * object's properties. Cross-field validation results are kept in a per-property dictionary that
 * bindings read through IDataErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Velvator.Data;
using Velvator.Model;
using Velvator.Shared;
using Velvator.ReferenceData;
using Velvator.ViewModels;
using Velvator.MasterData;
using System.Windows.Data;

namespace Velvator.ViewModels
{
    /// <summary>
    /// Implements IDataErrorInfo so that bindings read per-field messages from _validationErrors
    /// through the string indexer.
    /// </summary>
    public class DeclArrivalNoticeVM : WorkspaceViewModel, ITemplatedViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData, IDataErrorInfo
    {
        /// <summary>
        /// Resolved once in the constructor. Every lookup dialog is shown through this service as a
        /// modal child of this view.
        /// </summary>
        private readonly IUIViewService _uiService;
        public string ViewName { get; set; }

        /// <summary>
        /// Created with the view model and released in Dispose. Loading, saving and deleting
        /// incidents all go through this one repository, so it owns the entities that the bindings
        /// edit.
        /// </summary>
        private DeclarationArrivalRepository _repository = new DeclarationArrivalRepository();
        private string _viewTitle = "";
        private string _fieldDisplayInfo;

        // Validation
        private readonly Dictionary<string, ICollection<string>> _validationErrors = new Dictionary<string, ICollection<string>>();


        #region Constructors and setup

        /// <summary>
        /// Builds the commands first, then resolves the UI service. No record is loaded yet, so
        /// LoadArrivalNotice or CreateNew must run before the bindings write any field.
        /// </summary>
        public DeclArrivalNoticeVM()
        {
            InitializeCommands();
            _uiService = CommonServiceLocator.ServiceLocator.Current.GetInstance<IUIViewService>();

        }

        #region Commands

        public RelayCommand SaveCommand { get; set; }
        public RelayCommand AddNewEventCommand { get; set; }       
        public RelayCommand DeleteEventCommand { get; set; }
        public RelayCommand ShowFirstEventCommand { get; set; }
        public RelayCommand ShowPrevEventCommand { get; set; }
        public RelayCommand ShowNextEventCommand { get; set; }
        public RelayCommand ShowLastEventCommand { get; set; }
             
        public RelayCommand<string> ShowCodeListCommand { get; set; }
        public RelayCommand<string> ShowPartnersCommand { get; set; }
        public RelayCommand<string> ShowAuthPlacesCommand { get; set; }
        public RelayCommand<string> ShowSimplificationsCommand { get; set; }

        public RelayCommand<KeyEventArgsConverted> FieldKeyDownCommand { get; set; }
        public RelayCommand<FieldInfoEventArgsConverted> FieldEnterCommand { get; set; }
        public RelayCommand<FieldInfoEventArgsConverted> FieldLeaveCommand { get; set; }

        #endregion

        #endregion


        /// <summary>
        /// Most property setters and CanSave use this without a null check, so it must be assigned
        /// before the form can edit anything.
        /// </summary>
        public DeclarationArrival ArrivalNotice { get; set; }

        /// <summary>
        /// Reads the current item of DAEvents. The result is null when the view is empty or
        /// positioned outside its items, and every Event* getter then returns an empty value.
        /// DAEvents itself must already exist, because this getter does not check it.
        /// </summary>
        public DeclarationArrivalIncident CurrentEvent
        {
            get
            {
                return DAEvents.CurrentItem as DeclarationArrivalIncident;
            }
        }

        /// <summary>
        /// Built by SetupLists over the record's incident collection. Its CurrentChanged event is
        /// hooked only in LoadArrivalNotice.
        /// </summary>
        public ListCollectionView DAEvents { get; set; }
        /// <summary>
        /// Replaced by SetupEventLists whenever the current event changes. The seals view wraps a
        /// new flattened list taken from all of the event's transport equipment, so it does not see
        /// later changes until it is rebuilt.
        /// </summary>
        public ListCollectionView CurrentEventSeals { get; set; }
        public ListCollectionView CurrentEventContainers { get; set; }


        #region Properties
        /// <summary>
        /// Like the other record-backed fields below, the getter returns an empty value when no
        /// record is loaded, and the setter writes straight into the entity and then raises the
        /// change notification.
        /// </summary>
        public string MRN
	    {
            get { return (ArrivalNotice == null) ? "" : ArrivalNotice.MRN; }
            set
            {
                ArrivalNotice.MRN = value;
                RaisePropertyChanged("MRN");
            }
        }

        public string Descr
        {
            get { return (ArrivalNotice == null) ? "" : ArrivalNotice.Descr; }
            set
            {
                ArrivalNotice.Descr = value;
                RaisePropertyChanged("Descr");
            }
        }
        public string Remark
        {
            get { return (ArrivalNotice == null) ? "" : ArrivalNotice.Remark; }
            set
            {
                ArrivalNotice.Remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        public string ArrivalPlace
        {
            get { return (ArrivalNotice == null) ? "" : ArrivalNotice.LocationCity; }
            set
            {
                ArrivalNotice.LocationCity = value;
                RaisePropertyChanged("ArrivalPlace");
            }
        }
        public string ArrAgreedLocCode
        {
            get { return (ArrivalNotice == null) ? "" : ArrivalNotice.LocationUNCode; }
            set
            {
                ArrivalNotice.LocationUNCode = value;
                RaisePropertyChanged("ArrAgreedLocCode");
            }
        }
        public string ArrAgreedLocation
        {
            get { return (ArrivalNotice == null) ? "" : ArrivalNotice.LocationAddress; }
            set
            {
                ArrivalNotice.LocationAddress = value;
                RaisePropertyChanged("ArrAgreedLocation");
            }
        }
        /// <summary>
        /// The validation rule compares this authorised place with COPresRefNo. Both fields are
        /// therefore checked again and both are raised, so that each binding asks the indexer for
        /// its error anew.
        /// </summary>
        public string ArrAuthorisedLocationCode
        {
            get { return (ArrivalNotice == null) ? "" : ArrivalNotice.LocationAuthNo; }
            set
            {
                ArrivalNotice.LocationAuthNo = value;
                ValidateAuthPlace("ArrAuthorisedLocationCode");
                ValidateAuthPlace("COPresRefNo");
                RaisePropertyChanged("ArrAuthorisedLocationCode");
                RaisePropertyChanged("COPresRefNo");
            }
        }

        public string CustomsSubplaceDestination
        {
            get { return (ArrivalNotice == null) ? "" : ArrivalNotice.LocationCO; }
            set
            {
                // A five-character office code gets the prefix "RS0", so "12345" is stored as
                // "RS012345". A value of any other length is stored unchanged. A null value throws
                // on .Length.
                ArrivalNotice.LocationCO = (value.Length == 5) ? ("RS0" + value) : value;
                RaisePropertyChanged("CustomsSubplaceDestination");
                // The description and SimpProcID are raised as well, so that the fields bound to
                // them read the stored office again.
                RaisePropertyChanged("CustomsSubplaceDestinationDescr");
                RaisePropertyChanged("SimpProcID");
            }
        }

        /// <summary>
        /// Finds the first customs office in the reference catalog whose code equals the stored
        /// code and returns its description. It returns "" when no office matches.
        /// </summary>
        public string CustomsSubplaceDestinationDescr
        {
            get
            {
                var office = ReferenceDataCatalog.Current.CustomsOffices.FirstOrDefault(c => c.Code == this.CustomsSubplaceDestination);

                return (office != null) ? office.Descr : "";
            }
        }

        /// <summary>
        /// The getter gives false when no record is loaded; otherwise it gives the stored value,
        /// which may be null. The setter refreshes command state because the authorised-place and
        /// simplification lookups can run only while this value is true.
        /// </summary>
        public bool? SimpProcDestination
        {
            get { return (ArrivalNotice == null) ? false : ArrivalNotice.SimplifideProcedure; }
            set
            {
                ArrivalNotice.SimplifideProcedure = value;
                RaisePropertyChanged("SimpProcDestination");
                RefreshCommandsCanExecute();
            }
        }

        public string SimpProcID
        {
            get { return (ArrivalNotice == null) ? "" : ArrivalNotice.SimpProcID; }
            set
            {
                ArrivalNotice.SimpProcID = value;
                RaisePropertyChanged("SimpProcID");
                RaisePropertyChanged("CustomsSubplaceDestination");
            }
        }

        /// <summary>
        /// The getter formats the stored date as dd.MM.yyyy and needs both the record and a date
        /// value to be present. The setter appends " 00:00" and parses the result with the current
        /// culture. Input that does not parse is ignored and raises no notification.
        /// </summary>
        public string ArrNotificationDate
        {
            get { return ArrivalNotice.ArrNotificationDate.Value.Date.ToString("dd.MM.yyyy"); }
            set
            {
                DateTime dt;
                if (DateTime.TryParse(value + " 00:00", out dt))
                {
                    ArrivalNotice.ArrNotificationDate = dt;
                    RaisePropertyChanged("ArrNotificationDate");
                }
            }
        }

        public int? TransportModeDest
        {
            get { return (ArrivalNotice == null) ? 0 : (int?)null; }
            set
            {
                RaisePropertyChanged("TransportModeDest");
                RaisePropertyChanged("TransportModeDestDescr");
            }
        }

        public string IdentityMeansArrival
        {
            get { return (ArrivalNotice == null) ? "" : ArrivalNotice.IdentityMeansArrival; }
            set
            {
                ArrivalNotice.IdentityMeansArrival = value;
                RaisePropertyChanged("IdentityMeansArrival");
            }
        }

        /// <summary>
        /// Matches the reference code against TransportModeDest.ToString(). A null int? turns into
        /// "", which finds no traffic type, so the description is empty; a value of 0 is matched as
        /// "0".
        /// </summary>
        public string TransportModeDestDescr
        {
            get
            {
                var mode = ReferenceDataCatalog.Current.TrafficTypes.FirstOrDefault(c => c.Code == this.TransportModeDest.ToString());

                return (mode != null) ? mode.Descr : "";
            }
        }

        public string NationalityMeansArrival
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged("NationalityMeansArrival");
            }
        }

        public string TDName
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged("TDName");
            }
        }
        public string TDStreet
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged("TDStreet");
            }
        }
        public string TDPostCode
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged("TDPostCode");
            }
        }
        public string TDCity
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged("TDCity");
            }
        }
        public string TDCountry
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged("TDCountry");
                RaisePropertyChanged("TDCountryDescr");
            }
        }

        /// <summary>
        /// Finds the first country in the reference catalog whose code equals TDCountry and returns
        /// its description, or "" when none matches.
        /// </summary>
        public string TDCountryDescr
        {
            get
            {
                var country = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == this.TDCountry);

                return (country != null) ? country.Descr : "";
            }
        }
        
        public string TDTIN
        {
            get { return (ArrivalNotice == null) ? "" : ArrivalNotice.TraderID; }
            set
            {
                ArrivalNotice.TraderID = value;
                RaisePropertyChanged("TDTIN");
            }
        }

        /// <summary>
        /// Uses the same five-character "RS0" prefix rule as CustomsSubplaceDestination. The setter
        /// then checks this field and the authorised place again, because the rule compares the
        /// two.
        /// </summary>
        public string COPresRefNo
        {
            get { return (ArrivalNotice == null) ? "" : ArrivalNotice.CODestinationActual; }
            set
            {
                ArrivalNotice.CODestinationActual = (value.Length == 5) ? ("RS0" + value) : value;
                ValidateAuthPlace("COPresRefNo");
                ValidateAuthPlace("ArrAuthorisedLocationCode");
                RaisePropertyChanged("COPresRefNo");
                RaisePropertyChanged("COPresRefNoDescr");
                RaisePropertyChanged("ArrAuthorisedLocationCode");
            }
        }

        /// <summary>
        /// Looks up the customs office for the stored presentation office and returns its
        /// description, or "" when no office matches.
        /// </summary>
        public string COPresRefNoDescr
        {
            get
            {
                var office = ReferenceDataCatalog.Current.CustomsOffices.FirstOrDefault(c => c.Code == this.COPresRefNo);

                return (office != null) ? office.Descr : "";
            }
        }

        /// <summary>
        /// Event fields follow the pattern of the record fields, but they read and write
        /// CurrentEvent. Their setters therefore need a current event to exist.
        /// </summary>
        public string EventPlace
        {
            get { return (CurrentEvent == null) ? "" : CurrentEvent.LocationCity; }
            set
            {
                CurrentEvent.LocationCity = value;
                RaisePropertyChanged("EventPlace");
            }
        }

        public string EventCountry
        {
            get { return (CurrentEvent == null) ? "" : CurrentEvent.LocationCountry; }
            set
            {
                CurrentEvent.LocationCountry = value;
                RaisePropertyChanged("EventCountry");
            }
        }

        public bool? EventAReg
        {
            get { return (CurrentEvent == null) ? null : (bool?)null; }
            set
            {
                RaisePropertyChanged("EventAReg");
            }
        }

        public bool? EventFlag
        {
            get { return (CurrentEvent == null) ? null : (bool?)null; }
            set
            {
                RaisePropertyChanged("EventFlag");
            }
        }

        public string EventInformation
        {
            get { return (CurrentEvent == null) ? "" : CurrentEvent.IncidentText; }
            set
            {
                CurrentEvent.IncidentText = value;
                RaisePropertyChanged("EventInformation");
            }
        }

        public string EventEndDate
        {
            // An event without an end date shows empty. Input is parsed the same way as
            // ArrNotificationDate.
            get { return (CurrentEvent == null || !CurrentEvent.EndorsementDate.HasValue) ? "" : CurrentEvent.EndorsementDate.Value.Date.ToString("dd.MM.yyyy"); }
            set
            {
                DateTime dt;
                if (DateTime.TryParse(value + " 00:00", out dt))
                {
                    CurrentEvent.EndorsementDate = dt;
                    RaisePropertyChanged("EventEndDate");
                }
            }
        }
        
        public string EventEndAuthority
        {
            get { return (CurrentEvent == null) ? "" : CurrentEvent.EndorsementAuth; }
            set
            {
                CurrentEvent.EndorsementAuth = value;
                RaisePropertyChanged("EventEndAuthority");
            }
        }
        
        public string EventEndPlace
        {
            get { return (CurrentEvent == null) ? "" : CurrentEvent.EndorsementPlace; }
            set
            {
                CurrentEvent.EndorsementPlace = value;
                RaisePropertyChanged("EventEndPlace");
            }
        }
        public string EventEndCountry
        {
            get { return (CurrentEvent == null) ? "" : CurrentEvent.EndorsementCountry; }
            set
            {
                CurrentEvent.EndorsementCountry = value;
                RaisePropertyChanged("EventEndCountry");
            }
        }

        public int? SealNumber
        {
            get { return (CurrentEvent == null) ? 0 : (int?)null; }
            set
            {
                RaisePropertyChanged("SealNumber");
            }
        }

        public string TSIdentityMeans
        {
            get { return (CurrentEvent == null) ? "" : CurrentEvent.TSTransportID; }
            set
            {
                CurrentEvent.TSTransportID = value;
                RaisePropertyChanged("TSIdentityMeans");
            }
        }
        public string TSNationalityMeans
        {
            get { return (CurrentEvent == null) ? "" : CurrentEvent.TSNationality; }
            set
            {
                CurrentEvent.TSNationality = value;
                RaisePropertyChanged("TSNationalityMeans");
            }
        }
        /// <summary>
        /// The transport type is stored as a string. The getter parses it, so "3" gives 3. A
        /// missing or non-numeric string gives null, and the getter gives 0 when there is no
        /// current event. The setter stores value.ToString(), or null when the value is null.
        /// </summary>
        public int? TSNewTransportMode
        {
            get { int mode; return (CurrentEvent == null) ? 0 : (int.TryParse(CurrentEvent.TSTransportType, out mode) ? mode : (int?)null); }
            set
            {
                CurrentEvent.TSTransportType = (value == null) ? null : value.ToString();
                RaisePropertyChanged("TSNewTransportMode");
            }
        }
        
        public string TSEndDate
        {
            // The transhipment's end has no place in the event: it shows empty and is not stored.
            get { return ""; }
            set
            {
                DateTime dt;
                if (DateTime.TryParse(value + " 00:00", out dt))
                {
                    RaisePropertyChanged("TSEndDate");
                }
            }
        }
        
        public string TSEndAuthority
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged("TSEndAuthority");
            }
        }
        
        public string TSEndPlace
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged("TSEndPlace");
            }
        }
        public string TSEndCountry
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged("TSEndCountry");
            }
        }


        public string ViewTitle
        {
            get { return _viewTitle; }
            set
            {
                _viewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        /// <summary>
        /// Shows the current position, counted from one, over the event count: position 0 of 3
        /// events shows "1/3". An empty view has position -1 and shows "0/0". The setter ignores
        /// the value it receives and only calls RefreshAllFields.
        /// </summary>
        public string CurrentEventNoDisplay
        {
            get 
            { 
                if (DAEvents == null)
                    return "";
                else
                    return (DAEvents.CurrentPosition + 1).ToString() + "/" + DAEvents.Count.ToString(); 
            }
            set
            {
                RefreshAllFields();
            }
        }

        /// <summary>
        /// Set by FieldEnter to the description of the focused field and cleared by FieldLeave.
        /// </summary>
        public string FieldDisplayInfo
        {
            get { return _fieldDisplayInfo; }
            set
            {
                _fieldDisplayInfo = value;
                RaisePropertyChanged("FieldDisplayInfo");
            }
        }


        #endregion // Properties

        #region Commands


        /// <summary>
        /// Raised at the start of Save, so that its handlers run before the repository writes.
        /// </summary>
        public event EventHandler EndEdit;

        /// <summary>
        /// True only while StatusID is "000" or "906"; CreateNew sets "000". Adding and deleting
        /// events also depend on this. It reads ArrivalNotice without a null check.
        /// </summary>
        public bool CanSave
        {
            get { return ArrivalNotice.StatusID == "000" || ArrivalNotice.StatusID == "906"; }
        }


        /// <summary>
        /// Needs fewer than 999 events, so adding is allowed up to 999 in total. The single &amp;
        /// evaluates CanSave even when DAEvents is null, so ArrivalNotice must be set before this
        /// is read.
        /// </summary>
        public bool CanAddNewEvent
        {
            get
            {
                return (DAEvents != null && DAEvents.Count < 999) & CanSave;
            }
        }

        /// <summary>
        /// Needs at least two events, so deleting never removes the last remaining one.
        /// </summary>
        public bool CanDeleteEvent
        {
            get
            {
                return (DAEvents != null && DAEvents.Count > 1) & CanSave;
            }
        }

        /// <summary>
        /// True only when there are at least two events and the current one is not the first.
        /// CanShowPrev uses the same test.
        /// </summary>
        public bool CanShowFirst
        {
            get
            {
                return DAEvents != null && DAEvents.Count > 1 && DAEvents.CurrentPosition > 0;
            }
        }

        public bool CanShowPrev
        {
            get
            {
                return DAEvents != null && DAEvents.Count > 1 && DAEvents.CurrentPosition > 0;
            }
        }
        /// <summary>
        /// True only when there are at least two events and the current one is not the last.
        /// CanShowLast uses the same test.
        /// </summary>
        public bool CanShowNext
        {
            get
            {
                return DAEvents != null && DAEvents.Count > 1 && DAEvents.CurrentPosition < DAEvents.Count - 1;
            }
        }
        public bool CanShowLast
        {
            get
            {
                return DAEvents != null && DAEvents.Count > 1 && DAEvents.CurrentPosition < DAEvents.Count - 1;
            }
        }
        

        /// <summary>
        /// Every CanExecute lambda reads live state each time it is asked. Code that changes the
        /// status, the event count or the position calls RefreshCommandsCanExecute afterwards.
        /// </summary>
        private void InitializeCommands()
        {
            SaveCommand = new RelayCommand(Save, () => this.CanSave);
            AddNewEventCommand = new RelayCommand(AddNewEvent, () => this.CanAddNewEvent);
            DeleteEventCommand = new RelayCommand(DeleteEvent, () => this.CanDeleteEvent);
            ShowFirstEventCommand = new RelayCommand(ShowFirstEvent, () => this.CanShowFirst);
            ShowPrevEventCommand = new RelayCommand(ShowPrevEvent, () => this.CanShowPrev);
            ShowNextEventCommand = new RelayCommand(ShowNextEvent, () => this.CanShowNext);
            ShowLastEventCommand = new RelayCommand(ShowLastEvent, () => this.CanShowLast);

            // GetValueOrDefault() && HasValue is true only when SimplifideProcedure holds true;
            // false and null both disable the two lookups.
            ShowAuthPlacesCommand = new RelayCommand<string>(ShowAuthorizedPlaces, a => ArrivalNotice != null && (ArrivalNotice.SimplifideProcedure.GetValueOrDefault() && ArrivalNotice.SimplifideProcedure.HasValue));
            ShowSimplificationsCommand = new RelayCommand<string>(ShowSimplifications, a => ArrivalNotice != null && (ArrivalNotice.SimplifideProcedure.GetValueOrDefault() && ArrivalNotice.SimplifideProcedure.HasValue));

            // These four commands have no CanExecute test.
            ShowCodeListCommand = new RelayCommand<string>(ShowCodeList);
            ShowPartnersCommand = new RelayCommand<string>(ShowPartners);
            FieldKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(FieldKeyDown);
            FieldEnterCommand = new RelayCommand<FieldInfoEventArgsConverted>(FieldEnter);
            FieldLeaveCommand = new RelayCommand<FieldInfoEventArgsConverted>(FieldLeave);
        }



        /// <summary>
        /// The view wraps the entity's own incident collection, so adding to that collection
        /// reaches the view.
        /// </summary>
        private void SetupLists()
        {
            DAEvents = new ListCollectionView(ArrivalNotice.DeclarationArrivalIncidents);
        }

        /// <summary>
        /// With no current event it returns early, and the seal and container views from the
        /// previous event stay in place.
        /// </summary>
        private void SetupEventLists()
        {
            if (CurrentEvent == null)
                return;

            CurrentEventSeals = new ListCollectionView(CurrentEvent.DAIncidentTransportEquips.SelectMany(e => e.DAIncidentSeals).ToList());
            CurrentEventContainers = new ListCollectionView(CurrentEvent.DAIncidentTransportEquips);
        }

        /// <summary>
        /// Creates the entity through the repository and sets status "000" so that CanSave is true.
        /// The employee ID comes from the current user, and the three timestamps are set to the
        /// current local time. DAEvents is built and CurrentChanged hooked only by
        /// LoadArrivalNotice.
        /// </summary>
        public void CreateNew()
        {
            this.ArrivalNotice = _repository.CreateDeclarationArrival();
            this.ArrivalNotice.StatusID = "000";
            this.ArrivalNotice.EmpID = ApplicationContext.Current.User.EmpID;

            ArrivalNotice.MRN = "";
            // Required by the arrival's map; the declarations are written in "RS" as well.
            ArrivalNotice.NCTSDocLangCode = "RS";
            ArrivalNotice.CreateDT = DateTime.Now;
            ArrivalNotice.UpdateDT = DateTime.Now;
            ArrivalNotice.StatusDT = DateTime.Now;
        }

        /// <summary>
        /// The order matters. SetupEventLists reads CurrentEvent, which needs the DAEvents view
        /// that SetupLists has just built. The handler is attached to that new view, and validation
        /// runs last on the loaded values.
        /// </summary>
        public void LoadArrivalNotice(int daid)
        {
            this.ArrivalNotice = _repository.GetDeclarationArrivalFull(daid);
            SetupLists();
            SetupEventLists();

            DAEvents.CurrentChanged += new EventHandler(DAEvents_CurrentChanged);

            // ValidateData raises PropertyChanged with an empty name, which tells WPF that all
            // properties changed, so every binding reads its error again.
            ValidateData();
        }

        /// <summary>
        /// Runs whenever the current event moves. It rebuilds the per-event views before refreshing
        /// the fields that read from them.
        /// </summary>
        private void DAEvents_CurrentChanged(object sender, EventArgs e)
        {
            SetupEventLists();
            RefreshAllFields();
            RefreshCommandsCanExecute();
        }

        /// <summary>
        /// EndEdit handlers run before the repository saves. Any exception is shown in a message
        /// box and not rethrown, so callers such as AddNewEvent go on after a failed save.
        /// </summary>
        private void Save()
        {
            try
            {
                if (EndEdit != null)
                    EndEdit(this, EventArgs.Empty);

                _repository.Save(false);
                RefreshAllFields();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        /// <summary>
        /// The key has the form "FieldID#CodeList", so "TDCountry#Countries" picks the Countries
        /// list for TDCountry. A null or empty key, or a key without a list part, returns without
        /// showing a dialog.
        /// </summary>
        private void ShowCodeList(string codelistKey)
        {
            try
            {
                if (String.IsNullOrEmpty(codelistKey)) return;
    
                CodeListSelectionVM dialogVM = new CodeListSelectionVM();

                string[] coreParams = codelistKey.Split(new char[] { '#' });
                string fieldID = (coreParams.Count() > 0) ? coreParams[0] : "";
                string codelistFullName = (coreParams.Count() > 1) ? coreParams[1] : "";
                if (codelistFullName == "") return;
                dialogVM.SetupCodeList(codelistFullName);

                // When a code is chosen, the target property is looked up by name through
                // reflection and the code is converted to that property's type. Properties of type
                // int, decimal and double, nullable or not, are parsed; any other type is assigned
                // the code string. A name that matches no property is ignored.
                dialogVM.CodeSelected = (code, desc) =>
                {
                    PropertyInfo prop = GetPropertyByName(ParsePropertyName(fieldID));
                    if (prop != null)
                    {
                        // int.Parse uses the current culture and throws FormatException on a
                        // non-numeric code.
                        if (prop.PropertyType == typeof(int?) || prop.PropertyType == typeof(int))
                        {
                            prop.SetValue(this, int.Parse(code), null);
                        }
                        else if (prop.PropertyType == typeof(decimal) || prop.PropertyType == typeof(decimal?))
                        {
                            prop.SetValue(this, decimal.Parse(code), null);
                        }
                        else if (prop.PropertyType == typeof(double) || prop.PropertyType == typeof(double?))
                        {
                            prop.SetValue(this, double.Parse(code), null);
                        }
                        else
                        {
                            prop.SetValue(this, code, null);
                        }
                    }
                };
                // Shown as a modal dialog centred on this view, with ViewID passed as the parent.
                _uiService.ShowDialogView("CodeListView", dialogVM, ViewPosition.CenterOnParentView, ViewLayout.FixedSize, this.ViewID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }   


        /// <summary>
        /// The application parameter "02" selects the external partner list; any other value
        /// selects the internal one.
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
                PartnerExternalSelectionVM dialogVM = new PartnerExternalSelectionVM();

                // ProcessF4Command passes a bare field name, so fieldID is the whole key. A null
                // key throws here, and the catch shows it.
                string[] coreParams = codelistKey.Split(new char[] { '#' });
                string fieldID = (coreParams.Count() > 0) ? coreParams[0] : "";
                string codelistFullName = (coreParams.Count() > 1) ? coreParams[1] : "";

                dialogVM.PartnerSelected = p => PartnerSelected(p, fieldID);

                _uiService.ShowDialogView("PartnersExternalListView", dialogVM, ViewPosition.CenterOnParentView, ViewLayout.FixedSize, this.ViewID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        private void ShowInternalPartners(string codelistKey)
        {
            try
            {
                PartnerSelectionVM dialogVM = new PartnerSelectionVM();

                string[] coreParams = codelistKey.Split(new char[] { '#' });
                string fieldID = (coreParams.Count() > 0) ? coreParams[0] : "";
                string codelistFullName = (coreParams.Count() > 1) ? coreParams[1] : "";

                dialogVM.PartnerSelected = p => PartnerSelected(p, fieldID);

                _uiService.ShowDialogView("PartnersListView", dialogVM, ViewPosition.CenterOnParentView, ViewLayout.FixedSize, this.ViewID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            
        }


        /// <summary>
        /// Choosing a partner from any one of the five trader fields fills all six TD* properties
        /// through their setters, so each one raises its notification. Any other field ID is
        /// ignored.
        /// </summary>
        private void PartnerSelected(PartnerWrapper partner, string fieldID)
        {
            switch (fieldID)
            {
                case "TDTIN":
                case "TDName":
                case "TDStreet":
                case "TDCity":
                case "TDPostCode":
                    
                    TDTIN = partner.TIN;
                    TDName = partner.Name;
                    TDStreet = partner.Address;
                    TDCity = partner.City;
                    TDPostCode = partner.PostCode;
                    TDCountry = partner.Country;
                    break;
            }
        }


        /// <summary>
        /// The chosen place is written through the ArrAuthorisedLocationCode setter, which checks
        /// the office cross-rule again.
        /// </summary>
        private void ShowAuthorizedPlaces(string codelistKey)
        {
            try
            {
                var dialogVM = new AuthorizedPlacesVM(new APModel("PR"));
                dialogVM.LoadData();

                dialogVM.APlaceSelected = (a, p) => { this.ArrAuthorisedLocationCode = a; };
                _uiService.ShowDialogView("AutorizationPlacesView", dialogVM, ViewPosition.CenterOnParentView, ViewLayout.FixedSize, 840);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        /// <summary>
        /// The chosen simplification is written through the SimpProcID setter, which also raises
        /// CustomsSubplaceDestination.
        /// </summary>
        private void ShowSimplifications(string codelistKey)
        {
            try
            {
                var dialogVM = new SimplificationIDsVM(new SPModel("PR"));
                dialogVM.LoadData();

                dialogVM.SPSelected = (a, p) => { this.SimpProcID = a; };
                _uiService.ShowDialogView("SimplificationIDsView", dialogVM, ViewPosition.CenterOnParentView, ViewLayout.FixedSize, 840);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        /// <summary>
        /// Returns the part before the first '#', so "TDTIN#X" gives "TDTIN". A string without '#'
        /// is returned unchanged, and null throws.
        /// </summary>
        private string ParsePropertyName(string fieldID)
        {
            if (!fieldID.Contains("#"))
                return fieldID;
            return fieldID.Substring(0, fieldID.IndexOf("#"));
        }

        /// <summary>
        /// Looks up a public instance property of the runtime type by exact name. It returns null
        /// when there is none, and callers then skip the assignment.
        /// </summary>
        private PropertyInfo GetPropertyByName(string propName)
        {
            Type thisType = this.GetType();
            return thisType.GetProperty(propName);
        }


        /// <summary>
        /// F2 passes the full sender ID, including the code-list part after '#', to ShowCodeList.
        /// F4 first strips the ID down to the property name.
        /// </summary>
        private void FieldKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case Key.F1:
                    break;

                case Key.F2:
                    ProcessF2Command(e.SenderFieldID);
                    break;

                case Key.F3:
                    break;

                case Key.F4:
                    ProcessF4Command(ParsePropertyName(e.SenderFieldID));
                    break;

                case Key.F7:
                    break;
            }
        }

        private void ProcessF2Command(string fieldID)
        {
            ShowCodeList(fieldID);
        }

        /// <summary>
        /// Maps field IDs to lookups: any of the trader fields opens the partner list, and the
        /// place and simplification IDs open their own dialogs.
        /// </summary>
        private void ProcessF4Command(string fieldID)
        {
            switch (fieldID)
            {
                case "TDTIN":
                case "TDName":
                case "TDStreet":
                case "TDCity":
                case "TDPostCode":
                    ShowPartners(fieldID);
                    break;

                case "AuthorisedLocation":
                    ShowAuthorizedPlaces(fieldID);
                    break;

                case "SimplifiedProcedureID":
                    ShowSimplifications(fieldID);
                    break;
            }
            
        }

        /// <summary>
        /// Uses only the part of the sender ID before '#'. It shows the first field info for
        /// document "TDOC" with that field ID, or clears the display when none matches.
        /// </summary>
        private void FieldEnter(FieldInfoEventArgsConverted e)
        {
            if (e.SenderFieldID == null)
                return;

            string[] coreParams = e.SenderFieldID.Split(new char[] { '#' });
            string fieldID = (coreParams.Count() > 0) ? coreParams[0] : "";

            var docInfo = DocSettingsCatalog.Current.DocumentFieldsInfos.FirstOrDefault(elm => elm.DocumentID == "TDOC" & elm.FieldID == fieldID);
            if (docInfo != null)
            {
                FieldDisplayInfo = docInfo.ToString();
            }
            else FieldDisplayInfo = "";
        }


        private void FieldLeave(FieldInfoEventArgsConverted e)
        {
            FieldDisplayInfo = "";
        }


        /// <summary>
        /// The new event gets the current count plus one as its sequence number, so with two events
        /// it gets 3. It is added to the entity collection behind DAEvents and saved at once.
        /// </summary>
        private void AddNewEvent()
        {
            var evt = new DeclarationArrivalIncident { SequenceNumber = this.ArrivalNotice.DeclarationArrivalIncidents.Count + 1 };
            this.ArrivalNotice.DeclarationArrivalIncidents.Add(evt);
            Save();
            RefreshAllFields();
            RefreshCommandsCanExecute();
        }

        /// <summary>
        /// After the repository deletes the current incident, Refresh makes DAEvents read its
        /// source again. The per-event views are then rebuilt for whatever item is current. Errors
        /// show the inner exception's message.
        /// </summary>
        private void DeleteEvent()
        {
            try
            {
                _repository.DeleteIncident(CurrentEvent);
                DAEvents.Refresh();
                SetupEventLists();
                RefreshAllFields();
                RefreshCommandsCanExecute();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// The move raises CurrentChanged, which runs DAEvents_CurrentChanged and rebuilds the
        /// per-event views. The calls that follow repeat the refresh. The other three navigation
        /// methods work the same way.
        /// </summary>
        private void ShowFirstEvent()
        {
            this.DAEvents.MoveCurrentToFirst();
            RefreshAllFields();
            RefreshCommandsCanExecute();
        }

        private void ShowPrevEvent()
        {
            this.DAEvents.MoveCurrentToPrevious();
            RefreshAllFields();
            RefreshCommandsCanExecute();
        }

        private void ShowNextEvent()
        {
            this.DAEvents.MoveCurrentToNext();
            RefreshAllFields();
            RefreshCommandsCanExecute();
        }

        private void ShowLastEvent()
        {
            this.DAEvents.MoveCurrentToLast();
            RefreshAllFields();
            RefreshCommandsCanExecute();
        }





        /// <summary>
        /// Checks only the authorised-place rule, under both field names, and then notifies all
        /// bindings. It returns true when no field has an error.
        /// </summary>
        private bool ValidateData()
        {
            ValidateAuthPlace("ArrAuthorisedLocationCode");
            ValidateAuthPlace("COPresRefNo");
            RaisePropertyChanged("");
            return _validationErrors.Count == 0;
        }

        /// <summary>
        /// Replaces the property's entry with the DataAnnotations results for the given value. When
        /// the value passes, no entry is left.
        /// </summary>
        private void ValidateProperty(object value, string propertyName)
        {
            if (_validationErrors.ContainsKey(propertyName))
                _validationErrors.Remove(propertyName);

            ICollection<System.ComponentModel.DataAnnotations.ValidationResult> results = new List<System.ComponentModel.DataAnnotations.ValidationResult>();
            ValidationContext context = new ValidationContext(this, null, null) { MemberName = propertyName };
            if (!Validator.TryValidateProperty(value, context, results))
            {
                _validationErrors.Add(propertyName, new List<string>());
                foreach (System.ComponentModel.DataAnnotations.ValidationResult result in results)
                {
                    _validationErrors[propertyName].Add(result.ErrorMessage);
                }
            }
        }

        /// <summary>
        /// The error is stored under propertyName only when the simplified procedure is true, the
        /// simplification's office is not blank, and that office differs from
        /// CustomsSubplaceDestination.
        /// </summary>
        private void ValidateSimplification(string propertyName)
        {
            if (_validationErrors.ContainsKey(propertyName))
                _validationErrors.Remove(propertyName);

            string co = GetSimplificationCO(SimpProcID);
            if (SimpProcDestination.GetValueOrDefault() && SimpProcDestination.HasValue && co.Trim() != "" && CustomsSubplaceDestination != co)
            {
                _validationErrors.Add(propertyName, new List<string>());
                _validationErrors[propertyName].Add("Neusaglašena carinarnica dolaska sa pojednostavljenjem!");
            }
        }

        /// <summary>
        /// Same rule shape for the authorised place. The office of ArrAuthorisedLocationCode must
        /// equal COPresRefNo whenever the simplified procedure is true and that office is not
        /// blank. The setters call this for both field names, so both fields show the message.
        /// </summary>
        private void ValidateAuthPlace(string propertyName)
        {
            if (_validationErrors.ContainsKey(propertyName))
                _validationErrors.Remove(propertyName);

            string co = GetArrivalPlaceCO(ArrAuthorisedLocationCode);
            if (SimpProcDestination.GetValueOrDefault() && SimpProcDestination.HasValue && co.Trim() != "" && COPresRefNo != co)
            {
                _validationErrors.Add(propertyName, new List<string>());
                _validationErrors[propertyName].Add("Neusaglašena carinarnica podnošenja sa odobrenim mestom robe!");
            }
        }

        /// <summary>
        /// Opens and disposes a new SPModel on each call, so every check reads the data again.
        /// </summary>
        private string GetSimplificationCO(string simplificationID)
        {
            using (var repository = new SPModel("PR"))
            {
                return repository.GetSimplificationCO(simplificationID);
            }
        }

        /// <summary>
        /// Opens and disposes a new APModel on each call to look up the customs office of the
        /// authorised place.
        /// </summary>
        private string GetArrivalPlaceCO(string apID)
        {
            using (var repository = new APModel("PR"))
            {
                return repository.GetAPCO(apID);

            }
        }

        #endregion

        #region IDataErrorInfo members

        /// <summary>
        /// Null, so no error applies to the object as a whole; errors are only reported per field.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Returns null for an empty name or a field without an entry. Otherwise it returns that
        /// field's messages joined into one string.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                if (string.IsNullOrEmpty(propertyName) || !_validationErrors.ContainsKey(propertyName))
                    return null;

                return ExtractErrorMessages(_validationErrors[propertyName]);
            }
        }

        /// <summary>
        /// Joins the messages with CRLF and trims the trailing line break, so "a" and "b" give
        /// "a\r\nb". TrimEnd also strips any \r or \n characters at the end of the last message
        /// itself.
        /// </summary>
        private string ExtractErrorMessages(ICollection<string> messages)
        {
            string lines = "";
            foreach (string message in messages)
            {
                lines += message + "\r\n";
            }

            return lines.TrimEnd("\r\n".ToCharArray());
        }

        /// <summary>
        /// Drops every stored error and then calls RefreshAllFields.
        /// </summary>
        private void ClearValidationErrors()
        {
            _validationErrors.Clear();
            RefreshAllFields();
        }
        #endregion


        #region IViewIdData implementation
        /// <summary>
        /// Passed as the parent ID when this view opens its code-list and partner dialogs.
        /// </summary>
        public Guid ViewID { get; set; }

        #endregion

        /// <summary>
        /// Releases only the shared repository; the per-call SPModel and APModel instances are
        /// already disposed by their using blocks.
        /// </summary>
        public void Dispose()
        {
            _repository.Dispose();
        }
    }
}
