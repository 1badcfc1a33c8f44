/*
 * Backs a list screen of transit declarations: LoadDataInternal queries a repository by date range
 * and status, wraps the rows in a Telerik QueryableCollectionView, and every change of its current
 * row refills a header, a detail panel and the NCTS message list. Commands create, open, copy,
 * delete, import, export and print declarations, or build outgoing NCTS messages. Once such a
 * message is saved, the declaration gets a new stored status and scenario ID and the list reloads.
 * Prism events set the status selection or switch exchange on and off. CurrentDeclaration reads
 * the view, so most commands need a first load.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Velvator.Model;
using Velvator.Data;
using Velvator.Printing;
using Velvator.ReferenceData;
using Velvator.Shared;
using Telerik.Windows.Data;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.Xsl;
using BarcodeLib;

namespace Velvator.ViewModels
{
    /// <summary>
    /// MEF exports the class under the contract name TDeclarationListVM as a ViewModelBase. The
    /// Shared creation policy makes the container hand out one instance, so the loaded list, the
    /// selected statuses and the event subscriptions live as long as the container.
    /// </summary>
    [Export("TDeclarationListVM", typeof(ViewModelBase))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class TDeclarationListVM : ViewModelBase, INavigationAware
    {
        #region Fields

        /// <summary>
        /// Used only by LoadDataInternal to query the list; the per-command work below opens its
        /// own DeclarationRepository or NCTSMessageRepository in a using block instead.
        /// </summary>
        private DeclarationViewRepository _repository = new DeclarationViewRepository();
        private readonly IUIViewService _uiService;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Prefix of DocumentListTitle; it starts empty and is replaced by
        /// DeclarationsNavigationChanged.
        /// </summary>
        private string _selectionTitle = "";
        /// <summary>
        /// Status IDs that restrict the list. Empty selects the default filter in LoadDataInternal;
        /// DeclarationsNavigationChanged replaces it with the list carried by the event.
        /// </summary>
        private List<string> _selectedStatuses = new List<string>();
        /// <summary>
        /// Created on the first filter request and reused afterwards, so the callback that reloads
        /// the list with the chosen condition is attached to one instance only.
        /// </summary>
        private TDeclarationFilterVM _filterDeclarationVM;

        /// <summary>
        /// Three separate busy flags, one for the list and one for each of the two detail loaders,
        /// so each part's progress is shown on its own.
        /// </summary>
        private bool _isDataLoading;
        private bool _isMessagesLoading;
        private bool _isDetailsLoading;

        private string _documentListTitle;
        /// <summary>
        /// Number of days DateFrom lies before DateTo; setting it recomputes DateFrom and reloads.
        /// </summary>
        private int _datePeriod;
        private DateTime _dateFrom;
        private DateTime _dateTo;
        private bool _isDataExchangeEnabled;

        /// <summary>
        /// A new view replaces this one on every reload instead of being refilled in place, which
        /// is why the CurrentChanged handler is attached again each time.
        /// </summary>
        private QueryableCollectionView _declarations;
        private ListCollectionView _nctsMessages;
        /// <summary>
        /// Header values of the selected row, copied from the vDeclaration by DisplayDetailsHeader.
        /// </summary>
        private string _mrnCurrent;
        private string _lrnCurrent;
        private string _decTypeCurrent;
        private string _descrCurrent;
        private string _statusCurrent;
        private int _statusCategoryCurrent;
        /// <summary>
        /// Detail values of the selected declaration, filled only by the DeclDetailsLoader callback
        /// in LoadDeclarationDetails, so they keep the previous selection's values until that
        /// callback runs.
        /// </summary>
        private string _principalNameCurrent;
        private string _principalTINCurrent;
        private string _consignorNameCurrent;
        private string _consignorTINCurrent;
        private string _consigneeNameCurrent;
        private string _consigneeTINCurrent;
        private string _identMeanDeptCurrent;
        private decimal? _totalGrossMassCurrent;
        private int _totalItemsCurrent;
        private int _totalPackCurrent;
        private string _coDepartureCurrent;
        private string _coDestinationCurrent;
        private string _countryDepartureCurrent;
        private string _countryDestinationCurrent;
        private string _invoicingPartyTIN;
        private string _invoicingPartyName;
        private string _transporterTIN;
        private string _transporterName;

        /// <summary>
        /// Timestamps kept as preformatted text; an empty string means the declaration has no such
        /// timestamp and makes the matching Is...Visible property false.
        /// </summary>
        private string _RgstTSCurrent;
        private string _AcceptDTCurrent;
        private string _IssueDTCurrent;
        private string _WriteOffDateCurrent;
        private string _controlDTCurrent;
        private string _cancelDTCurrent;
        private string _amendmentDTCurrent;

        #endregion

        #region Property and Command definitions

        /// <summary>
        /// Assigned once in InitializeCommands, which the constructor calls, so bindings created
        /// afterwards find every command set.
        /// </summary>
        public RelayCommand LoadDataCommand { get; set; }
        public RelayCommand AddNewDeclarationCommand { get; set; }
        public RelayCommand EditDeclarationCommand { get; set; }
        public RelayCommand CopyDeclarationCommand { get; set; }
        public RelayCommand DeleteDeclarationCommand { get; set; }
        public RelayCommand CreateFilterCommand { get; set; }
        public RelayCommand LoadDetailsCommand { get; set; }
        public RelayCommand PrintDeclarationCommand { get; set; }
        public RelayCommand PrintDeclarationsListCommand { get; set; }
        public RelayCommand PrintND045AConfirmationCommand { get; set; }
        public RelayCommand ExportDeclarationCommand { get; set; }
        public RelayCommand ImportDeclarationCommand { get; set; }
        public RelayCommand ExportDeclarationND015ACommand { get; set; }
        public RelayCommand ImportDeclarationND015ACommand { get; set; }
        public RelayCommand ChangeDescriptionCommand { get; set; }
        public RelayCommand AddNewNonArrivalInfoCommand { get; set; }

        public RelayCommand ShowErrorsCommand { get; set; }

        public RelayCommand CreateSendMessageCommand { get; set; }
        public RelayCommand CreateUpdateMessageCommand { get; set; }
        public RelayCommand ConfirmUpdateMessageCommand { get; set; }
        public RelayCommand CreateCancelationMessageCommand { get; set; }
        public RelayCommand CancelUnsentMessageCommand { get; set; }
        public RelayCommand NCTSExchangeDataCommand { get; set; }

        public RelayCommand ShowNCTSLogCommand { get; set; }
        public RelayCommand SelectCertificateCommand { get; set; }

        #region Comand event handlers

        /// <summary>
        /// Bound handlers for grid gestures: activation of a declaration row, key presses on the
        /// list, and activation of a message row.
        /// </summary>
        public RelayCommand<object> ItemActivatedCommand { get; set; }

        public RelayCommand<KeyEventArgsConverted> ItemsKeyDownCommand { get; set; }

        public RelayCommand<object> MessageItemActivatedCommand { get; set; }

        #endregion

        /// <summary>
        /// Wires each command to its handler. Only the two print commands and
        /// AddNewNonArrivalInfoCommand get a CanExecute predicate. The print predicates depend on
        /// the current row, so Declarations_CurrentChanged calls RaiseCanExecuteChanged on them
        /// after every selection change.
        /// </summary>
        private void InitializeCommands()
        {
            LoadDataCommand = new RelayCommand(LoadData);
            AddNewDeclarationCommand = new RelayCommand(AddNewDeclaration);
            EditDeclarationCommand = new RelayCommand(EditDeclaration);
            CopyDeclarationCommand = new RelayCommand(CopyDeclaration);
            DeleteDeclarationCommand = new RelayCommand(DeleteDeclaration);
            CreateFilterCommand = new RelayCommand(LoadFilteredData);
            LoadDetailsCommand = new RelayCommand(LoadDetails);
            // Declarations is tested first because the CurrentDeclaration getter dereferences it
            // and would throw before the first load.
            PrintDeclarationCommand = new RelayCommand(PrintDeclaration, () => Declarations != null && CurrentDeclaration != null);
            PrintDeclarationsListCommand = new RelayCommand(PrintDeclarationsList);
            PrintND045AConfirmationCommand = new RelayCommand(PrintND045AConfirmation, () => Declarations != null && CurrentDeclaration != null);
            ExportDeclarationCommand = new RelayCommand(ExportDeclaration);
            ImportDeclarationCommand = new RelayCommand(ImportDeclaration);
            ExportDeclarationND015ACommand = new RelayCommand(ExportDeclarationND015A);
            ImportDeclarationND015ACommand = new RelayCommand(ImportDeclarationND015A);
            ChangeDescriptionCommand = new RelayCommand(ChangeDescription);
            // CanOpenArrivalInfo returns true in every case, so this command is always executable;
            // the status check happens inside AddNewNonArrivalInfo.
            AddNewNonArrivalInfoCommand = new RelayCommand(AddNewNonArrivalInfo, () => CanOpenArrivalInfo == true);

            CreateSendMessageCommand = new RelayCommand(CreateNewNCTSMessageForSending);
            CreateUpdateMessageCommand = new RelayCommand(SetMessageUpdate);
            CreateCancelationMessageCommand = new RelayCommand(CancelDeclaration);
            CancelUnsentMessageCommand = new RelayCommand(DeleteUnsentMessage);
            ConfirmUpdateMessageCommand = new RelayCommand(ConfirmUpdateMessage);
            NCTSExchangeDataCommand = new RelayCommand(NCTSExchangeData);
            ShowNCTSLogCommand = new RelayCommand(ShowNCTSLog);
            SelectCertificateCommand = new RelayCommand(SelectCertificate);

            ShowErrorsCommand = new RelayCommand(ShowErrorMessages);

            ItemActivatedCommand = new RelayCommand<object>(ItemActivated);
            ItemsKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(ItemsKeyDown);

            MessageItemActivatedCommand = new RelayCommand<object>(ShowMessageData);
        }

        /// <summary>
        /// Subscribe without options runs each handler on the publishing thread; the reload that
        /// the navigation handler triggers is queued on the UI dispatcher by LoadDataInternal.
        /// </summary>
        private void SubscribeEventAggregator()
        {
            _eventAggregator.GetEvent<DeclarationNavigationEvent>().Subscribe(DeclarationsNavigationChanged);
            _eventAggregator.GetEvent<NCTSExchangeProgressEvent>().Subscribe(NCTSExchangeProgressChanged);
        }

        /// <summary>
        /// Set by LoadDataInternal before its work is queued and cleared in the queued delegate's
        /// finally block, so it stays true for the whole deferred load, a failed one included.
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

        public bool IsMessagesLoading
        {
            get { return _isMessagesLoading; }
            set
            {
                _isMessagesLoading = value;
                RaisePropertyChanged("IsMessagesLoading");
            }
        }

        public bool IsDetailsLoading
        {
            get { return _isDetailsLoading; }
            set
            {
                _isDetailsLoading = value;
                RaisePropertyChanged("IsDetailsLoading");
            }
        }

        /// <summary>
        /// Derived from the view's current item rather than stored, so it follows any row change
        /// the grid makes and is null when there is no current row. The getter dereferences
        /// Declarations and so requires a loaded view. The setter only raises CurrentDocTitle; the
        /// detail refresh comes from the view's CurrentChanged event.
        /// </summary>
        public vDeclaration CurrentDeclaration
        {
            get { return Declarations.CurrentItem as vDeclaration; }
            set
            {
                Declarations.MoveCurrentTo(value);
                RaisePropertyChanged("CurrentDocTitle");
            }
        }

        public string DocumentListTitle
        {
            get { return _documentListTitle; }
            set
            {
                _documentListTitle = value;
                RaisePropertyChanged("DocumentListTitle");
            }
        }

        public string CurrentDocTitle
        {
            get
            {
                // Example: type T, LRN L-7, empty MRN, consignor A and consignee B give "T / L-7 /
                // / A -> B"; with no current row the title is "-".
                return CurrentDeclaration == null ? "-" : CurrentDeclaration.DeclarationType + " / " + CurrentDeclaration.LRN + " / " + CurrentDeclaration.MRN + " / " + CurrentDeclaration.ConsignorName + " -> " + CurrentDeclaration.ConsigneeName;
            }
        }

        /// <summary>
        /// Each assignment, even of the value already held, runs SetUpPeriod and with it a full
        /// reload.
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

        public bool IsDataExchangeEnabled
        {
            get { return _isDataExchangeEnabled; }
            set
            {
                _isDataExchangeEnabled = value;
                RaisePropertyChanged("IsDataExchangeEnabled");
            }
        }

        #endregion

        #region NavigationAware

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Compares against the exact relative URI TDeclarationsListView, so any other string,
            // including one with a query part appended, gives false.
            return navigationContext.Uri == new Uri("TDeclarationsListView", UriKind.Relative) ? true : false;
        }
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        /// <summary>
        /// Arriving at this view does not reload the list: the one handled URI has an empty case,
        /// so the data stays as last loaded.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            switch (navigationContext.Uri.OriginalString)
            {
                case "TDeclarationsListView":
                    {

                        break;
                    }
            }
        }

        #endregion

        #region Privatne metode

        /// <summary>
        /// Initial window is today from 00:00:00 to 23:59:59; LoadDataInternal widens the end to
        /// the next midnight anyway.
        /// </summary>
        private void SetUpDates()
        {
            DateFrom = DateTime.Now.Date;
            DateTo = DateTime.Now.Date.AddHours(23).AddMinutes(59).AddSeconds(59);
        }

        /// <summary>
        /// DateTo stays fixed and DateFrom is moved back by DatePeriod days, from the start of that
        /// day.
        /// </summary>
        private void SetUpPeriod()
        {
            // Example: DateTo at day 10, 23:59:59 and DatePeriod 7 give DateFrom at day 3, 00:00;
            // DatePeriod 0 gives the start of DateTo's own day.
            DateFrom = DateTo.AddDays(-DatePeriod).Date;
            LoadDataInternal();
        }

        public bool CanOpenArrivalInfo
        {
            get
            {
                return true;
            }
        }

        public bool IsEnterprise
        {
            get
            {
                // True only when the configured work regime equals "02". It is recomputed on every
                // read and raises no change notification, so a binding sees a new value only when
                // it reads again.
                return ApplicationContext.Current.AppParameters.AppWorkRegime == "02" ? true : false;
            }
        }
        #region CurrentDeclarationProperties

        /// <summary>
        /// The setter raises the change so bound controls switch to the new view that each reload
        /// creates.
        /// </summary>
        public QueryableCollectionView Declarations
        {
            get { return _declarations; }
            set
            {
                _declarations = value;
                RaisePropertyChanged("Declarations");
            }
        }

        /// <summary>
        /// Null when the loaded message list is empty or belongs to a declaration other than the
        /// current one.
        /// </summary>
        public ListCollectionView NCTSMessages
        {
            get { return _nctsMessages; }
            set
            {
                _nctsMessages = value;
                RaisePropertyChanged("NCTSMessages");
            }
        }

        public string MRNCurrent
        {
            get { return _mrnCurrent; }
            set
            {
                _mrnCurrent = value;
                RaisePropertyChanged("MRNCurrent");
            }
        }

        public string LRNCurrent
        {
            get { return _lrnCurrent; }
            set
            {
                _lrnCurrent = value;
                RaisePropertyChanged("LRNCurrent");
            }
        }

        public string DecTypeCurrent
        {
            get { return _decTypeCurrent; }
            set
            {
                _decTypeCurrent = value;
                RaisePropertyChanged("DecTypeCurrent");
            }
        }

        public string DescrCurrent
        {
            get { return _descrCurrent; }
            set
            {
                _descrCurrent = value;
                RaisePropertyChanged("DescrCurrent");
            }
        }

        public string StatusCurrent
        {
            get
            {
                return _statusCurrent;
            }
            set
            {
                _statusCurrent = value;
                RaisePropertyChanged("StatusCurrent");
            }
        }

        public int StatusCategoryCurrent
        {
            get
            {
                return _statusCategoryCurrent;
            }
            set
            {
                _statusCategoryCurrent = value;
                RaisePropertyChanged("StatusCategoryCurrent");
            }
        }

        public string PrincipalNameCurrent
        {
            get { return _principalNameCurrent; }
            set
            {
                _principalNameCurrent = value;
                RaisePropertyChanged("PrincipalNameCurrent");
            }
        }

        public string PrincipalTINCurrent
        {
            get { return _principalTINCurrent; }
            set
            {
                _principalTINCurrent = value;
                RaisePropertyChanged("PrincipalTINCurrent");
            }
        }

        public string ConsignorNameCurrent
        {
            get { return _consignorNameCurrent; }
            set
            {
                _consignorNameCurrent = value;
                RaisePropertyChanged("ConsignorNameCurrent");
            }
        }

        public string ConsignorTINCurrent
        {
            get { return _consignorTINCurrent; }
            set
            {
                _consignorTINCurrent = value;
                RaisePropertyChanged("ConsignorTINCurrent");
            }
        }

        public string ConsigneeNameCurrent
        {
            get { return _consigneeNameCurrent; }
            set
            {
                _consigneeNameCurrent = value;
                RaisePropertyChanged("ConsigneeNameCurrent");
            }
        }

        public string ConsigneeTINCurrent
        {
            get { return _consigneeTINCurrent; }
            set
            {
                _consigneeTINCurrent = value;
                RaisePropertyChanged("ConsigneeTINCurrent");
            }
        }

        public string IdentMeanDeptCurrent
        {
            get { return _identMeanDeptCurrent; }
            set
            {
                _identMeanDeptCurrent = value;
                RaisePropertyChanged("IdentMeanDeptCurrent");
            }
        }

        public decimal? TotalGrossMassCurrent
        {
            get { return _totalGrossMassCurrent; }
            set
            {
                _totalGrossMassCurrent = value;
                RaisePropertyChanged("TotalGrossMassCurrent");
            }
        }

        public int TotalItemsCurrent
        {
            get { return _totalItemsCurrent; }
            set
            {
                _totalItemsCurrent = value;
                RaisePropertyChanged("TotalItemsCurrent");
            }
        }

        public int TotalPackCurrent
        {
            get { return _totalPackCurrent; }
            set
            {
                _totalPackCurrent = value;
                RaisePropertyChanged("TotalPackCurrent");
            }
        }

        public string CODepartureCurrent
        {
            get { return _coDepartureCurrent; }
            set
            {
                _coDepartureCurrent = value;
                RaisePropertyChanged("CODepartureCurrent");
            }
        }

        public string CODestinationCurrent
        {
            get { return _coDestinationCurrent; }
            set
            {
                _coDestinationCurrent = value;
                RaisePropertyChanged("CODestinationCurrent");
            }
        }

        public string CountryDepartureCurrent
        {
            get { return _countryDepartureCurrent; }
            set
            {
                _countryDepartureCurrent = value;
                RaisePropertyChanged("CountryDepartureCurrent");
            }
        }

        public string CountryDestinationCurrent
        {
            get { return _countryDestinationCurrent; }
            set
            {
                _countryDestinationCurrent = value;
                RaisePropertyChanged("CountryDestinationCurrent");
            }
        }

        public string InvoicingPartyTIN
        {
            get { return _invoicingPartyTIN; }
            set
            {
                _invoicingPartyTIN = value;
                RaisePropertyChanged("InvoicingPartyTIN");
                // Also raises InvoicingPartyTINName, whose getter is built from this value and the
                // name.
                RaisePropertyChanged("InvoicingPartyTINName");
            }
        }

        public string InvoicingPartyName
        {
            get { return _invoicingPartyName; }
            set
            {
                _invoicingPartyName = value;
                RaisePropertyChanged("InvoicingPartyName");
                RaisePropertyChanged("InvoicingPartyTINName");
            }
        }

        public string InvoicingPartyTINName
        {
            // Example: TIN 123 and name Name give "123 Name"; the detail loader stores empty
            // strings for nulls, so a missing party shows as a single space.
            get { return InvoicingPartyTIN + " " + InvoicingPartyName; }
        }

        public string TransporterTIN
        {
            get { return _transporterTIN; }
            set
            {
                _transporterTIN = value;
                RaisePropertyChanged("TransporterTIN");
                RaisePropertyChanged("TransporterTINName");
            }
        }

        public string TransporterName
        {
            get { return _transporterName; }
            set
            {
                _transporterName = value;
                RaisePropertyChanged("TransporterName");
                RaisePropertyChanged("TransporterTINName");
            }
        }

        public string TransporterTINName
        {
            // Same joining rule as InvoicingPartyTINName: TransporterTIN, a space, then
            // TransporterName.
            get { return TransporterTIN + " " + TransporterName; }
        }

        public string RgstTSCurrent
        {
            get { return _RgstTSCurrent; }
            set
            {
                _RgstTSCurrent = value;
                RaisePropertyChanged("RgstTSCurrent");
                // Each timestamp setter also raises its Is...Visible property, which is computed
                // from this text.
                RaisePropertyChanged("IsRgstTSVisible");
            }
        }

        public string AcceptDTCurrent
        {
            get { return _AcceptDTCurrent; }
            set
            {
                _AcceptDTCurrent = value;
                RaisePropertyChanged("AcceptDTCurrent");
                RaisePropertyChanged("IsAcceptDTVisible");
            }
        }

        public string IssueDTCurrent
        {
            get { return _IssueDTCurrent; }
            set
            {
                _IssueDTCurrent = value;
                RaisePropertyChanged("IssueDTCurrent");
                RaisePropertyChanged("IsIssueDTVisible");
            }
        }

        public string WriteOffDateCurrent
        {
            get { return _WriteOffDateCurrent; }
            set
            {
                _WriteOffDateCurrent = value;
                RaisePropertyChanged("WriteOffDateCurrent");
                RaisePropertyChanged("IsWriteOffDateVisible");
            }
        }

        public string ControlDTCurrent
        {
            get { return _controlDTCurrent; }
            set
            {
                _controlDTCurrent = value;
                RaisePropertyChanged("ControlDTCurrent");
                RaisePropertyChanged("IsControlDTVisible");
            }
        }

        public string CancelDTCurrent
        {
            get { return _cancelDTCurrent; }
            set
            {
                _cancelDTCurrent = value;
                RaisePropertyChanged("CancelDTCurrent");
                RaisePropertyChanged("IsCancelDTVisible");
            }
        }

        public string AmendmentDTCurrent
        {
            get { return _amendmentDTCurrent; }
            set
            {
                _amendmentDTCurrent = value;
                RaisePropertyChanged("AmendmentDTCurrent");
                RaisePropertyChanged("IsAmendmentDTVisible");
            }
        }

        public bool IsRgstTSVisible
        {
            // Visible when the formatted timestamp is non-empty; LoadDeclarationDetails writes an
            // empty string when the source value is null.
            get { return !String.IsNullOrEmpty(RgstTSCurrent); }
        }

        public bool IsAcceptDTVisible
        {
            get { return !String.IsNullOrEmpty(AcceptDTCurrent); }
        }

        public bool IsIssueDTVisible
        {
            get { return !String.IsNullOrEmpty(IssueDTCurrent); }
        }

        public bool IsWriteOffDateVisible
        {
            get { return !String.IsNullOrEmpty(WriteOffDateCurrent); }
        }

        public bool IsControlDTVisible
        {
            get { return !String.IsNullOrEmpty(ControlDTCurrent); }
        }

        public bool IsCancelDTVisible
        {
            get { return !String.IsNullOrEmpty(CancelDTCurrent); }
        }

        public bool IsAmendmentDTVisible
        {
            get { return !String.IsNullOrEmpty(AmendmentDTCurrent); }
        }

        private ListCollectionView _goodsItemsCurrent;
        /// <summary>
        /// Goods items of the selected declaration, replaced by a new view on each details load.
        /// </summary>
        public ListCollectionView GoodsItemsCurrent
        {
            get => _goodsItemsCurrent;
            set
            {
                _goodsItemsCurrent = value;
                RaisePropertyChanged("GoodsItemsCurrent");
            }
        }
        #endregion
        #endregion

        #region Data loading

        /// <summary>
        /// Parameterless wrapper so RelayCommand can bind to the default date-and-status query.
        /// </summary>
        private void LoadData()
        {
            LoadDataInternal();
        }

        /// <summary>
        /// Rebuilds the list and restores the row position. With no condition it applies the date
        /// window and the status selection. With a condition from the filter dialog it passes that
        /// condition instead, and neither dates nor statuses apply. The query runs in a delegate
        /// queued at Background priority, so this method returns before the data arrive and every
        /// caller's reload happens later on the UI thread.
        /// </summary>
        private void LoadDataInternal(Expression<Func<Declaration, bool>> filterCondition = null)
        {
            // The busy state and the flag are set on the calling thread first, so the cursor and
            // the indicator show before the queued query runs.
            UiServices.SetBusyState();
            IsDataLoading = true;

            // The position is read from the old view before it is replaced, so the same index can
            // be selected in the new one.
            int currentIndex = 0;
            if (Declarations != null) currentIndex = Declarations.CurrentPosition;
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    if (filterCondition == null)
                    {
                        Expression<Func<vDeclaration, bool>> filter = null;
                        // The last day of the period counts to its end, also when a date picker
                        // set it to midnight.
                        DateTime dateTo = DateTo.Date.AddDays(1);
                        if (_selectedStatuses.Count == 0)
                        {
                            // Default list: declarations dated inside the window, plus every
                            // declaration whose status is not 009, 025 or 045, whatever its date.
                            // Example: status 045 dated before DateFrom is hidden, while status
                            // 000 dated a year back is shown.
                            List<string> statuses = new List<string>() { "009", "025", "045" };
                            filter = d => ((d.DeclDate >= DateFrom && d.DeclDate < dateTo) || !statuses.Contains(d.StatusID));
                        }
                        else
                        {
                            // A status selection restricts both ways: the status must be in the
                            // list and the date must fall inside the window.
                            filter = d => (_selectedStatuses.Contains(d.StatusID) && (d.DeclDate >= DateFrom && d.DeclDate < dateTo));
                        }
                        Declarations = new QueryableCollectionView(_repository.GetDeclarations(filter));
                    }
                    else
                    {
                        // The filter dialog's condition is on Declaration, not vDeclaration, so it
                        // goes to the repository's second parameter with the first left null.
                        Declarations = new QueryableCollectionView(_repository.GetDeclarations(null, filterCondition));
                    }
                    // Example: old position 5 and 3 new rows select the last row, index 2; 10 new
                    // rows select index 5; no rows leave no current item.
                    if (Declarations.Count == 0 || currentIndex >= Declarations.Count)
                    {
                        Declarations.MoveCurrentToLast();
                    }
                    else
                    {
                        Declarations.MoveCurrentToPosition(currentIndex);
                    }

                    // The handler is attached to each new view, because every reload creates a new
                    // QueryableCollectionView. It runs once here, because a new view already stands
                    // on its first row and moving to the same position raises nothing.
                    Declarations.CurrentChanged += Declarations_CurrentChanged;
                    Declarations_CurrentChanged(Declarations, EventArgs.Empty);
                }
                catch (Exception exc)
                {
                    // Failures are reported here, on the UI thread, because they happen in the
                    // queued delegate after the caller has returned.
                    MessageBox.Show(ExceptionExtension.GetInnerExceptionMessage(exc), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                finally
                {
                    IsDataLoading = false;
                }
            }), System.Windows.Threading.DispatcherPriority.Background);
        }

        /// <summary>
        /// Opens the filter dialog modally. The callback built here reloads through the condition
        /// path of LoadDataInternal, and a null filter leaves the current list as it is.
        /// </summary>
        private void LoadFilteredData()
        {
            if (_filterDeclarationVM == null)
            {
                Action<Expression<Func<Declaration, bool>>> filterAction = (filter) =>
                {
                    if (filter != null)
                    {
                        LoadDataInternal(filter);
                    }
                };
                _filterDeclarationVM = new TDeclarationFilterVM(filterAction);
            }
            _uiService.ShowDialogView<TDeclarationFilterVM>("TDeclarationFilterView", _filterDeclarationVM, ViewPosition.OwnerCenter, ViewLayout.DialogModal, 0, 0);
        }

        #endregion

        /// <summary>
        /// Runs on every row change and once after each reload. The header is copied synchronously
        /// from the list row. Next, the message list and the full details are requested from their
        /// loaders. Last, the titles and the print commands' enabled state are refreshed.
        /// </summary>
        private void Declarations_CurrentChanged(object sender, EventArgs e)
        {
            DisplayDetailsHeader();
            LoadNCTSMessages();
            LoadDeclarationDetails();

            SetupDocumentListTitle();
            RaisePropertyChanged("CurrentDocTitle");
            PrintDeclarationCommand.RaiseCanExecuteChanged();
            PrintND045AConfirmationCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Example: selection title Open with current index 2 of 10 rows gives "Open (3/10)"; with
        /// no current row it gives "Open (0/10)".
        /// </summary>
        private void SetupDocumentListTitle()
        {
            var position = Declarations.CurrentPosition != -1 ? (Declarations.CurrentPosition + 1).ToString() : "0";
            DocumentListTitle = _selectionTitle + " (" + position + "/" + Declarations.Count.ToString() + ")";
        }

        #region Document Commands Implementation

        /// <summary>
        /// Opens the creation dialog modally with a factory in New mode; the list is not reloaded
        /// here.
        /// </summary>
        private void AddNewDeclaration()
        {
            var declVM = new NewDeclarationVM(new DeclarationFactory(DocumentCreationMode.New), null);
            declVM.ViewTitle = "Nova tranzitna deklaracija";
            _uiService.ShowDialogView<NewDeclarationVM>("NewDeclarationView", declVM, ViewPosition.OwnerCenter, ViewLayout.DialogModal, 0, 0);
        }

        /// <summary>
        /// Opens the current declaration in a shell tab, or brings its tab forward when one is
        /// already open; the DeclarationTracer registry, keyed by DID, tells the two cases apart.
        /// Exceptions thrown inside the queued delegate happen after this method has returned and
        /// are not caught by its handler.
        /// </summary>
        private void EditDeclaration()
        {
            UiServices.SetBusyState();
            try
            {
                if (CurrentDeclaration == null)
                {
                    MessageBox.Show("Niste označili deklaraciju!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // Runs at Background priority so the busy cursor appears before the declaration is
                // built. The DID is taken at the time of the click, not when the delegate runs.
                var did = CurrentDeclaration.DID;
                DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                {
                    // Gives the view model already registered for this DID, or null when none is
                    // open.
                    TDeclarationVM activeVM = DeclarationTracer.Current.Get(did);
                    if (activeVM == null)
                    {
                        activeVM = new TDeclarationVM();
                        DeclarationFactory declf = new DeclarationFactory(DocumentCreationMode.Load, did);
                        activeVM.SetDeclaration(declf.CreateDeclaration());
                        // Registered before the view is shown, so a second activation queued
                        // behind this one finds it and only activates the tab.
                        DeclarationTracer.Current.Add(activeVM);
                        _uiService.ShowView<TDeclarationVM>("TDeclarationView", activeVM, ViewPosition.OwnerCenter, ViewLayout.ShellTab, 940, 100);
                    }
                    else
                    {
                        _uiService.ActivateView(activeVM.ViewID);
                    }

                }), System.Windows.Threading.DispatcherPriority.Background);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                IsDataLoading = false;
            }
        }

        /// <summary>
        /// Opens the creation dialog with a factory in Copy mode for the current DID; the list is
        /// not reloaded here.
        /// </summary>
        private void CopyDeclaration()
        {
            if (CurrentDeclaration == null)
            {
                MessageBox.Show("Niste označili deklaraciju koju kopirate!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            try
            {
                var declVM = new NewDeclarationVM(new DeclarationFactory(DocumentCreationMode.Copy, CurrentDeclaration.DID), null);
                declVM.ViewTitle = "Kopija tranzitne deklaracije";
                _uiService.ShowDialogView<NewDeclarationVM>("NewDeclarationView", declVM, ViewPosition.OwnerCenter, ViewLayout.DialogModal, 0, 0);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                IsDataLoading = false;
            }
        }

        /// <summary>
        /// Deletes the current declaration after a Yes answer, first in the database and then from
        /// the loaded view, without a reload. The position rule matches LoadDataInternal. Example:
        /// deleting index 4 of 5 rows leaves 4 rows, index 4 is out of range, and the last row,
        /// index 3, becomes current. A WarningException is shown as a warning and any other
        /// exception as an error.
        /// </summary>
        private void DeleteDeclaration()
        {
            try
            {
                if (CurrentDeclaration == null)
                {
                    MessageBox.Show("Niste označili deklaraciju!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                if (MessageBox.Show("Da li ste sigurni da želite da obrišete deklaraciju?", "Potvrdi", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    return;
                }
                int currentIndex = 0;
                if (Declarations != null) currentIndex = Declarations.CurrentPosition;
                // The database delete comes first; if it throws, the row stays in the view.
                using (var repository = new DeclarationRepository())
                {
                    repository.Delete(CurrentDeclaration.DID);
                }
                Declarations.Remove(CurrentDeclaration);
                if (Declarations.Count == 0 || currentIndex >= Declarations.Count)
                {
                    Declarations.MoveCurrentToLast();
                }
                else
                {
                    Declarations.MoveCurrentToPosition(currentIndex);
                }
            }
            catch (WarningException exc)
            {
                MessageBox.Show(exc.Message, "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Writes the full current declaration as XML to a file the user picks. It is serialized
        /// with Declaration's XmlSerializer overrides into memory and read back as text. The
        /// proposed file name is type, underscore and LRN, for example T_L-7.xml. Cancelling the
        /// save dialog writes nothing.
        /// </summary>
        private void ExportDeclaration()
        {
            try
            {
                if (CurrentDeclaration == null)
                {
                    MessageBox.Show("Niste označili deklaraciju!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                Declaration decl;
                using (var repository = new DeclarationRepository())
                {
                    decl = repository.GetDeclarationFull(CurrentDeclaration.DID);
                }
                var memoryStream = new MemoryStream();
                // GenerateND015 builds its serializer with the same overrides, so both exports
                // start from the same XML.
                var serializer = new XmlSerializer(typeof(Declaration), Declaration.GetSerializerOverrides());
                serializer.Serialize(memoryStream, decl);

                // Rewound before reading, because serializing leaves the stream positioned at its
                // end.
                memoryStream.Position = 0;
                var streamReader = new StreamReader(memoryStream);

                string output = streamReader.ReadToEnd();
                streamReader.Close();

                Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                saveFileDialog.FileName = decl.DeclarationType + "_" + decl.LRN + ".xml";
                saveFileDialog.Filter = "xml fajlovi (*.xml)|*.xml|Svi fajlovi (*.*)|*.*";
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.RestoreDirectory = true;
                if (saveFileDialog.ShowDialog() == true)
                    File.WriteAllText(saveFileDialog.FileName, output);
            }
            catch (WarningException exc)
            {
                MessageBox.Show(exc.Message, "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Exports the current declaration converted to an ND015A document through an XSLT. The
        /// transform runs before the save dialog opens, so a missing stylesheet or a transform
        /// error is reported with no dialog shown. Proposed name example: ND015A_T_L-7.xml.
        /// </summary>
        private void ExportDeclarationND015A()
        {
            try
            {
                if (CurrentDeclaration == null)
                {
                    MessageBox.Show("Niste označili deklaraciju!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                string output = GenerateND015(CurrentDeclaration.DID);

                Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                saveFileDialog.FileName = "ND015A_" + CurrentDeclaration.DeclarationType + "_" + CurrentDeclaration.LRN + ".xml";
                saveFileDialog.Filter = "xml fajlovi (*.xml)|*.xml|Svi fajlovi (*.*)|*.*";
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.RestoreDirectory = true;
                if (saveFileDialog.ShowDialog() == true)
                    File.WriteAllText(saveFileDialog.FileName, output);
            }
            catch (WarningException exc)
            {
                MessageBox.Show(exc.Message, "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Loads the full declaration for the given DID, serializes it the way ExportDeclaration
        /// does, and converts that XML with ND015A.xslt from the configured XSLT folder. The folder
        /// and the file name are joined with a forward slash.
        /// </summary>
        private string GenerateND015(int did)
        {
            Declaration decl;
            using (var repository = new DeclarationRepository())
            {
                decl = repository.GetDeclarationFull(did);
            }
            var memoryStream = new MemoryStream();
            var serializer = new XmlSerializer(typeof(Declaration), Declaration.GetSerializerOverrides());
            serializer.Serialize(memoryStream, decl);

            memoryStream.Position = 0;
            var streamReader = new StreamReader(memoryStream);

            string xmlData = streamReader.ReadToEnd();
            streamReader.Close();
            string transformedXml = TransformXml(xmlData, ApplicationContext.Current.GWParameters.XSLTFolder + "/ND015A.xslt");
            return transformedXml;
        }

        /// <summary>
        /// Parses the input into an XmlDocument, compiles the stylesheet from the file on every
        /// call, writes the result to memory and returns it as text. Malformed input throws from
        /// LoadXml, and a missing or invalid stylesheet throws from Load; callers turn both into an
        /// error message. The reader decodes UTF-8 unless the output begins with another byte order
        /// mark.
        /// </summary>
        protected string TransformXml(string xmlString, string xsltFileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlString);

            XslCompiledTransform xslCompTransform = new XslCompiledTransform();
            xslCompTransform.Load(xsltFileName);

            MemoryStream memoryStream = new MemoryStream();
            xslCompTransform.Transform(xmlDoc, null, memoryStream);
            memoryStream.Position = 0;
            StreamReader reader = new StreamReader(memoryStream);
            string transformed = reader.ReadToEnd();
            return transformed;
        }

        /// <summary>
        /// Imports an ND015A file as a new draft declaration opened in a shell tab. The file check
        /// runs at once. Building the declaration is queued at Background priority, and any failure
        /// there is reported inside the delegate. The new view model is registered with
        /// DeclarationTracer before the view opens.
        /// </summary>
        private void ImportDeclarationND015A()
        {
            try
            {
                // The chosen path is copied into a local, and the queued delegate reads that
                // local.
                string path = "";
                Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
                openFileDialog.Filter = "xml fajlovi (*.xml)|*.xml|Svi fajlovi (*.*)|*.*";
                openFileDialog.FilterIndex = 1;
                if (openFileDialog.ShowDialog()==true)
                {
                    // A missing file raises WarningException, which the outer handler shows as a
                    // warning.
                    if (!File.Exists(openFileDialog.FileName))
                    {
                        throw new WarningException("Ne postoji fajl!");
                    }
                    path = openFileDialog.FileName;

                    DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            TDeclarationVM newVM = new TDeclarationVM();
                            DeclarationFactory declf = new DeclarationFactory(DocumentCreationMode.DraftND015, path);
                            newVM.SetDeclaration(declf.CreateDeclaration());
                            DeclarationTracer.Current.Add(newVM);
                            _uiService.ShowView<TDeclarationVM>("TDeclarationView", newVM, ViewPosition.OwnerCenter, ViewLayout.ShellTab, 940, 100);
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(exc.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }), System.Windows.Threading.DispatcherPriority.Background);

                }
            }
            catch (WarningException exc)
            {
                MessageBox.Show(exc.Message, "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Same flow as ImportDeclarationND015A, but the factory runs in Deserialize mode on the
        /// chosen file.
        /// </summary>
        private void ImportDeclaration()
        {
            try
            {
                string path = "";
                Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
                openFileDialog.Filter = "xml fajlovi (*.xml)|*.xml|Svi fajlovi (*.*)|*.*";
                openFileDialog.FilterIndex = 1;
                if (openFileDialog.ShowDialog() == true)
                {
                    if (!File.Exists(openFileDialog.FileName))
                    {
                        throw new WarningException("Ne postoji fajl!");
                    }
                    path = openFileDialog.FileName;

                    DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                    {
                        // A file that can't be read as a declaration is reported here, as the
                        // outer catch has already returned.
                        try
                        {
                            TDeclarationVM newVM = new TDeclarationVM();
                            DeclarationFactory declf = new DeclarationFactory(DocumentCreationMode.Deserialize, path);
                            newVM.SetDeclaration(declf.CreateDeclaration());
                            DeclarationTracer.Current.Add(newVM);
                            _uiService.ShowView<TDeclarationVM>("TDeclarationView", newVM, ViewPosition.OwnerCenter, ViewLayout.ShellTab, 940, 100);
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(exc.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }), System.Windows.Threading.DispatcherPriority.Background);
                }
            }
            catch (WarningException exc)
            {
                MessageBox.Show(exc.Message, "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Opens the description dialog preloaded with the current row's LRN, MRN, description and
        /// position mark. After a save the callback reloads the whole list, and its message
        /// argument is not used.
        /// </summary>
        private void ChangeDescription()
        {
            if (CurrentDeclaration == null)
            {
                MessageBox.Show("Niste označili deklaraciju!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            DeclDescriptionVM descVM = new DeclDescriptionVM(CurrentDeclaration.DID);
            descVM.ViewTitle = "Izmena opisa deklracije";
            descVM.LRN = CurrentDeclaration.LRN;
            descVM.MRN = CurrentDeclaration.MRN;
            descVM.Description = CurrentDeclaration.Descr;
            descVM.Position = CurrentDeclaration.PositionMark;
            descVM.SaveCallbackAction = (message) =>
            {
                LoadDataInternal();
            };
            _uiService.ShowDialogView<DeclDescriptionVM>("DeclDescriptionView", descVM, ViewPosition.OwnerCenter, ViewLayout.DialogModal, 0, 0);
        }

        /// <summary>
        /// Asks every open declaration view model listed by DeclarationTracer to refresh; an ID
        /// whose model is no longer found is skipped.
        /// </summary>
        private void RefreshAllOpenDeclaratons()
        {
            foreach (int did in DeclarationTracer.Current.GetActiveIDs())
            {
                TDeclarationVM dvm = DeclarationTracer.Current.Get(did);
                if (dvm != null)
                {
                    dvm.RefreshData();
                }
            }
        }

        /// <summary>
        /// Creates the outgoing ND015A message for the current declaration. The stored status, not
        /// the row's, is read. Only 000, or 906 when CheckRegistration is false, is accepted; for
        /// example, 906 with the check true is refused. The message is saved before the declaration
        /// gets status 015 and the scenario ID, so a failing save leaves the declaration unchanged.
        /// </summary>
        private void CreateNewNCTSMessageForSending()
        {
            try
            {
                if (CurrentDeclaration == null)
                {
                    MessageBox.Show("Niste označili deklaraciju!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                using (var repository = new DeclarationRepository())
                {
                    string currentStatus = repository.GetDeclarationStatus(CurrentDeclaration.DID);
                    bool checkIndicator = repository.CheckRegistration(CurrentDeclaration.DID);
                    if (!(currentStatus == "000" || (currentStatus == "906" && !checkIndicator)))
                    {
                        MessageBox.Show("Neispravan status deklaracije", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    // This fresh ID survives only when no earlier message is found; otherwise
                    // SetupMessage returns the one taken from that message.
                    Guid scenarioID = Guid.NewGuid();
                    using (var messageRepository = new NCTSMessageRepository())
                    {
                        // Looks up an earlier message through GetMessageForDeclaration, with the
                        // type mapped from the current status. A null result is allowed and leaves
                        // only this application's participant on the new message.
                        NCTSMessage lastMessage = messageRepository.GetMessageForDeclaration(CurrentDeclaration.DID, 
                            Shared.DeclarationStatusNom.GetTypeForStatus(currentStatus), "RECEIVE");

                        NCTSMessage message = messageRepository.CreateNCTSMessage();
                        scenarioID = SetupMessage(message, lastMessage, NCTSMessageTypes.ND015A, CurrentDeclaration, scenarioID, 
                            (byte)NCTSMessageStatus.MSG_SENDING);
                        messageRepository.Save();
                    }
                    repository.SetStatus(CurrentDeclaration.DID, "015");
                    repository.SetScenarioID(CurrentDeclaration.DID, scenarioID);
                }
                LoadDataInternal();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Deletes one local, still-sending message of type ND015A, ND013A or ND014A for the
        /// current declaration and resets the declaration's stored status. Only one message is
        /// removed per call. Without a matching message it warns and changes nothing.
        /// </summary>
        private void DeleteUnsentMessage()
        {
            try
            {
                if (CurrentDeclaration == null)
                {
                    MessageBox.Show("Niste označili deklaraciju!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                using (var repository = new DeclarationRepository())
                {
                    // Default status, kept for ND013A and ND014A messages when no sent remote
                    // message is found after the deletion.
                    string status = DeclarationStatusNom.GetStatusForType(NCTSMessageTypes.ND013A);
                    using (var messageRepository = new NCTSMessageRepository())
                    {
                        NCTSMessage message = messageRepository.AllIncluding(m => m.MessageParticipants, m => m.NCTSMessageData).FirstOrDefault(m => m.DID == CurrentDeclaration.DID
                            && (m.MessageType == NCTSMessageTypes.ND015A || m.MessageType == NCTSMessageTypes.ND013A || m.MessageType == NCTSMessageTypes.ND014A)
                            && m.MessageStatus == (byte)NCTSMessageStatus.MSG_SENDING && m.MessageSource == NCTSMessageSources.SOURCE_LOCAL);
                        if (message == null)
                        {
                            MessageBox.Show("Neispravan status!\r\nNe postoji poruka odgovarajućeg tipa i statusa (015/0).", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                        // A withdrawn declaration (ND015A) goes back to a new one's status.
                        if (message.MessageType == NCTSMessageTypes.ND015A) status = "000";
                        messageRepository.DeleteMessage(message);
                        // After deletion, the status is taken from the newest remote message that
                        // was sent, identified by the highest MessageID. If there is none, the
                        // fallback status is kept.
                        NCTSMessage message2 = messageRepository.AllIncluding().OrderByDescending(m => m.MessageID).FirstOrDefault(m => m.DID == CurrentDeclaration.DID
                            && m.MessageStatus == (byte)NCTSMessageStatus.MSG_SENT
                            && m.MessageSource == NCTSMessageSources.SOURCE_REMOTE);
                        if (message2 != null) status = Shared.DeclarationStatusNom.GetStatusForType(message2.MessageType);

                    }
                    repository.SetStatus(CurrentDeclaration.DID, status);
                }
                LoadDataInternal();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// First step of an amendment: checks the stored status and opens the reason dialog; the
        /// message is created only when the dialog confirms. Accepted here: 012, 906, 004, or 028
        /// with the simplified indicator set.
        /// </summary>
        private void SetMessageUpdate()
        {
            if (CurrentDeclaration == null)
            {
                MessageBox.Show("Niste označili deklaraciju!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            string currentStatus;
            bool checkIndicator;
            using (var repository = new DeclarationRepository())
            {
                currentStatus = repository.GetDeclarationStatus(CurrentDeclaration.DID);
                checkIndicator = repository.GetSimplifiedIndicator(CurrentDeclaration.DID);
                // This check accepts 906 whatever the indicator. CreateNewNCTSMessageForUpdate
                // checks again and accepts 906 only with the indicator unset, so 906 with the
                // indicator set opens the dialog and is refused after confirmation.
                if (!(currentStatus == "012" || currentStatus == "906" || currentStatus == "004" || (currentStatus == "028" && checkIndicator)))
                {
                    MessageBox.Show("Neispravan status deklaracije", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }
            DeclAmendmentVM declAmdVM = new DeclAmendmentVM();
            declAmdVM.ViewTitle = "Izmena deklaracije";
            declAmdVM.ConfirmedCallbackAction = (reason) =>
            {
                CreateNewNCTSMessageForUpdate(reason);
            };
            _uiService.ShowDialogView<DeclAmendmentVM>("DeclAmendmentView", declAmdVM, ViewPosition.OwnerCenter, ViewLayout.DialogModal, 0, 0);
        }

        /// <summary>
        /// Creates the local ND013A message once the reason is confirmed. A received ND013A, ND012A
        /// or ND028A message must exist, because its participants and scenario ID are copied. The
        /// message waits in MSG_CONFIRM_PENDING until ConfirmUpdateMessage. The declaration gets
        /// ND013A's status, the scenario ID and the amendment reason, and then the list reloads.
        /// </summary>
        private void CreateNewNCTSMessageForUpdate(string reason)
        {
            try
            {
                using (var repository = new DeclarationRepository())
                {
                    string currentStatus = repository.GetDeclarationStatus(CurrentDeclaration.DID);
                    bool checkIndicator = repository.GetSimplifiedIndicator(CurrentDeclaration.DID);
                    // The status is read again here, as it may have changed while the dialog was
                    // open.
                    if (!(currentStatus == "012" || (currentStatus == "906" && !checkIndicator) || currentStatus == "004" || (currentStatus == "028" && checkIndicator)))
                    {
                        MessageBox.Show("Neispravan status deklaracije", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    Guid scenarioID = Guid.NewGuid();
                    using (var messageRepository = new NCTSMessageRepository())
                    {
                        NCTSMessage lastMessage = messageRepository.AllIncluding(m => m.MessageParticipants).FirstOrDefault(m => m.DID == CurrentDeclaration.DID 
                            && (m.MessageType == NCTSMessageTypes.ND013A || m.MessageType == NCTSMessageTypes.ND012A || m.MessageType == NCTSMessageTypes.ND028A)
                            && m.MessageSource == NCTSMessageSources.SOURCE_REMOTE);
                        if (lastMessage == null)
                        {
                            MessageBox.Show("Da biste označili deklaraciju za izmenu, mora biti registrovana (ND012A,ND028A)!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                        NCTSMessage message = messageRepository.CreateNCTSMessage();
                        scenarioID = SetupMessage(message, lastMessage, NCTSMessageTypes.ND013A, CurrentDeclaration, scenarioID,
                            (byte)NCTSMessageStatus.MSG_CONFIRM_PENDING);
                        messageRepository.Save();
                    }
                    repository.SetStatus(CurrentDeclaration.DID, DeclarationStatusNom.GetStatusForType(NCTSMessageTypes.ND013A));
                    repository.SetScenarioID(CurrentDeclaration.DID, scenarioID);
                    repository.SetAmendment(CurrentDeclaration.DID, reason);
                }
                LoadDataInternal();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Releases the amendment message: the local ND013A in MSG_CONFIRM_PENDING moves to
        /// MSG_PENDING and StatusDT is stamped. The declaration's status stays as
        /// CreateNewNCTSMessageForUpdate set it. A No answer or a missing message changes nothing.
        /// </summary>
        private void ConfirmUpdateMessage()
        {
            try
            {
                if (MessageBox.Show("Potvrđujete poruku za izmenu deklaracije?", "Potvrdi", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    return;
                }
                string updatedStatus = DeclarationStatusNom.GetStatusForType(NCTSMessageTypes.ND013A);
                using (var messageRepository = new NCTSMessageRepository())
                {
                    NCTSMessage message = messageRepository.AllIncluding(m => m.MessageParticipants, m => m.NCTSMessageData).FirstOrDefault(m => m.DID == CurrentDeclaration.DID
                            && m.MessageType == NCTSMessageTypes.ND013A
                            && m.MessageStatus == (byte)NCTSMessageStatus.MSG_CONFIRM_PENDING && m.MessageSource == NCTSMessageSources.SOURCE_LOCAL);
                    if (message == null)
                    {
                        MessageBox.Show("Ne postoji poruka za izmenu deklaracije!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    message.MessageStatus = (byte)NCTSMessageStatus.MSG_PENDING;
                    message.StatusDT = DateTime.Now;
                    messageRepository.Save();
                    LoadDataInternal();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// First step of a cancellation: same status check as SetMessageUpdate, then the reason
        /// dialog, whose confirmation creates the ND014A message. The dialog is opened through the
        /// DeclAmendmentView view name with a DeclCancelationVM.
        /// </summary>
        private void CancelDeclaration()
        {
            if (CurrentDeclaration == null)
            {
                MessageBox.Show("Niste označili deklaraciju!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            string currentStatus;
            bool checkIndicator;
            using (var repository = new DeclarationRepository())
            {
                currentStatus = repository.GetDeclarationStatus(CurrentDeclaration.DID);
                checkIndicator = repository.GetSimplifiedIndicator(CurrentDeclaration.DID);
                if (!(currentStatus == "012" || currentStatus == "906" || currentStatus == "004" || (currentStatus == "028" && checkIndicator)))
                {
                    MessageBox.Show("Neispravan status deklaracije", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }
            DeclCancelationVM declAmdVM = new DeclCancelationVM();
            declAmdVM.ViewTitle = "Otkazivanje deklaracije";
            declAmdVM.ConfirmedCallbackAction = (reason) =>
            {
                CreateNewNCTSMessageForCancelation(reason);
            };
            _uiService.ShowDialogView<DeclCancelationVM>("DeclAmendmentView", declAmdVM, ViewPosition.OwnerCenter, ViewLayout.DialogModal, 0, 0);
        }

        /// <summary>
        /// Creates the local ND014A cancellation message directly in MSG_SENDING, with no
        /// confirmation step. Unlike the amendment, only a received ND012A or ND028A qualifies as
        /// the message to copy participants from. The declaration then gets ND014A's status, the
        /// scenario ID and the cancellation reason.
        /// </summary>
        private void CreateNewNCTSMessageForCancelation(string reason)
        {
            try
            {
                if (CurrentDeclaration == null)
                {
                    MessageBox.Show("Niste označili deklaraciju!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                using (var repository = new DeclarationRepository())
                {
                    string currentStatus = repository.GetDeclarationStatus(CurrentDeclaration.DID);
                    bool checkIndicator = repository.GetSimplifiedIndicator(CurrentDeclaration.DID);
                    if (!(currentStatus == "012" || (currentStatus == "906" && !checkIndicator) || currentStatus == "004" || (currentStatus == "028" && checkIndicator)))
                    {
                        MessageBox.Show("Neispravan status deklaracije", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    Guid scenarioID = Guid.NewGuid();
                    using (var messageRepository = new NCTSMessageRepository())
                    {
                        NCTSMessage lastMessage = messageRepository.AllIncluding(m => m.MessageParticipants).FirstOrDefault(m => m.DID == CurrentDeclaration.DID
                            && (m.MessageType == NCTSMessageTypes.ND012A || m.MessageType == NCTSMessageTypes.ND028A)
                            && m.MessageSource == NCTSMessageSources.SOURCE_REMOTE);
                        if (lastMessage == null)
                        {
                            MessageBox.Show("Da biste označili deklaraciju za otkazivanje, mora biti registrovana (ND012A,ND028A)!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                        NCTSMessage message = messageRepository.CreateNCTSMessage();
                        scenarioID = SetupMessage(message, lastMessage, NCTSMessageTypes.ND014A, CurrentDeclaration, scenarioID,
                            (byte)NCTSMessageStatus.MSG_SENDING);
                        messageRepository.Save();
                    }
                    repository.SetStatus(CurrentDeclaration.DID, DeclarationStatusNom.GetStatusForType(NCTSMessageTypes.ND014A));
                    repository.SetScenarioID(CurrentDeclaration.DID, scenarioID);
                    repository.SetCancelation(CurrentDeclaration.DID, reason);
                }
                LoadDataInternal();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Fills a new outgoing message and returns the scenario ID the declaration should keep.
        /// This application's own participant goes first. With an earlier message, its scenario ID
        /// comes from that message's participant with the same CommunicationAuthorizationID, and
        /// every other participant of that message is copied field by field. The earlier message
        /// must hold such a participant, or the lookup gives null and reading ScenarioID throws
        /// before any save, which the callers report as an error.
        /// </summary>
        private Guid SetupMessage(NCTSMessage message, NCTSMessage lastmessage, string messageType, vDeclaration declaration, Guid scenarioID, byte messageStatus)
        {
            message.OperationType = "SEND";
            message.UniqueID = Guid.NewGuid();
            message.Version = "1.0";
            message.Domain = "NCTS";
            message.MessageType = messageType;
            message.MessageStatus = messageStatus;
            message.EmpID = ApplicationContext.Current.User.EmpID;
            message.DID = declaration.DID;
            message.MessageSource = "01";

            // The passed-in ID is kept only when there is no earlier message.
            if (lastmessage != null)
                scenarioID = lastmessage.MessageParticipants
                    .FirstOrDefault(p => p.CommAuthID == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID).ScenarioID;
            message.MessageParticipants.Add(new MessageParticipant()
            {
                CommAuthID = ApplicationContext.Current.GWParameters.CommunicationAuthorizationID,
                OrganizationID = ApplicationContext.Current.CompanyData.CompanyTIN,
                ScenarioID = scenarioID,
                ReferenceNumber = declaration.LRN,
                AppID = "",
                AppVersion = ""
            });
            if (lastmessage != null)
            {
                foreach (MessageParticipant participant in lastmessage.MessageParticipants
                    .Where(p => p.CommAuthID != ApplicationContext.Current.GWParameters.CommunicationAuthorizationID))
                {
                    message.MessageParticipants.Add(new MessageParticipant()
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
            return scenarioID;
        }

        /// <summary>
        /// Shows the stored errors for the current declaration, and only when its stored status is
        /// 906.
        /// </summary>
        private void ShowErrorMessages()
        {
            try
            {
                if (CurrentDeclaration == null)
                {
                    MessageBox.Show("Niste označili deklaraciju!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                string currentStatus;
                using (var repository = new DeclarationRepository())
                {
                    currentStatus = repository.GetDeclarationStatus(CurrentDeclaration.DID);
                    if (currentStatus != "906")
                    {
                        MessageBox.Show("Neispravan status deklaracije!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                }
                DeclErrorsVM errorsVM = new DeclErrorsVM();
                errorsVM.ViewTitle = "Greške u dokumentu: " + CurrentDeclaration.LRN;
                errorsVM.LoadErrors(CurrentDeclaration.DID);
                _uiService.ShowDialogView<DeclErrorsVM>("DeclErrorsView", errorsVM, ViewPosition.OwnerCenter, ViewLayout.FullScreen, 840, 620);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

        #region Details Loading

        /// <summary>
        /// Fills the header straight from the list row, so it changes at once while the slower
        /// detail and message loads are pending; with no current row it clears to empty strings.
        /// </summary>
        private void DisplayDetailsHeader()
        {
            if (CurrentDeclaration == null)
            {
                MRNCurrent = "";
                LRNCurrent = "";
                DecTypeCurrent = "";
                DescrCurrent = "";
            }
            else
            {
                MRNCurrent = CurrentDeclaration.MRN;
                LRNCurrent = CurrentDeclaration.LRN;
                DecTypeCurrent = CurrentDeclaration.DeclarationType;
                DescrCurrent = CurrentDeclaration.Descr;
            }
        }

        /// <summary>
        /// Command form of the two detail loads, without reloading the list.
        /// </summary>
        private void LoadDetails()
        {
            LoadDeclarationDetails();
            LoadNCTSMessages();
        }

        /// <summary>
        /// Requests the full details of the current declaration and copies them into the bound
        /// properties in the loader's callback. With no current row nothing is requested and the
        /// previous values stay. Exceptions inside the callback are caught without a message, and
        /// IsDetailsLoading is cleared in its finally block.
        /// </summary>
        private void LoadDeclarationDetails()
        {
            if (CurrentDeclaration == null) return;
            IsDetailsLoading = true;

            using (var loader = new DeclDetailsLoader())
            {
                loader.DetailsLoaded = (declaration) =>
                {
                    try
                    {
                        StatusCurrent = declaration.StatusID;
                        PrincipalNameCurrent = declaration.HolderName;
                        PrincipalTINCurrent = declaration.HolderID;
                        ConsignorNameCurrent = declaration.ConsignorName;
                        ConsignorTINCurrent = declaration.ConsignorID;
                        ConsigneeNameCurrent = declaration.ConsigneeName;
                        ConsigneeTINCurrent = declaration.ConsigneeID;
                        IdentMeanDeptCurrent = declaration.TransportDeparture;
                        TotalItemsCurrent = declaration.ConsignmentItems.Count;
                        TotalGrossMassCurrent = declaration.TotalGrossMass;
                        // Example: two items, the first with packagings of 3 and of null packages
                        // and the second with 2, give 3 + 0 + 2 = 5.
                        TotalPackCurrent = declaration.ConsignmentItems.Sum(i => i.DeclCIPackagings.Sum(p => p.NumberOfPackages ?? 0));
                        CustomsOffice office = ReferenceDataCatalog.Current.CustomsOffices.FirstOrDefault(c => c.Code == declaration.CODeparture);
                        CustomsOffice officedest = ReferenceDataCatalog.Current.CustomsOffices.FirstOrDefault(c => c.Code == declaration.CODestination);
                        // Code and description joined by a slash, or the code alone when the
                        // reference catalog has no matching office; the countries below follow the
                        // same rule.
                        CODepartureCurrent = declaration.CODeparture + (office == null ? "" : "/" + office.Descr);
                        CODestinationCurrent = declaration.CODestination + (officedest == null ? "" : "/" + officedest.Descr);
                        Country country = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == declaration.CountryDispatch);
                        Country countrydest = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == declaration.CountryDestination);
                        CountryDepartureCurrent = declaration.CountryDispatch + (country == null ? "" : "/" + country.Descr);
                        CountryDestinationCurrent = declaration.CountryDestination + (countrydest == null ? "" : "/" + countrydest.Descr);

                        // Nullable timestamps become dd.MM.yyyy HH:mm text, and null becomes an
                        // empty string, which hides the row.
                        RgstTSCurrent = !declaration.RgstTS.HasValue ? "" : declaration.RgstTS.Value.ToString("dd.MM.yyyy HH:mm");
                        AcceptDTCurrent = !declaration.AcceptDT.HasValue ? "" : declaration.AcceptDT.Value.ToString("dd.MM.yyyy HH:mm");
                        IssueDTCurrent = !declaration.IssueDT.HasValue ? "" : declaration.IssueDT.Value.ToString("dd.MM.yyyy HH:mm");
                        WriteOffDateCurrent = !declaration.WriteOffDate.HasValue ? "" : declaration.WriteOffDate.Value.ToString("dd.MM.yyyy HH:mm");
                        ControlDTCurrent = !declaration.ControlDT.HasValue ? "" : declaration.ControlDT.Value.ToString("dd.MM.yyyy HH:mm");
                        CancelDTCurrent = !declaration.CancelTS.HasValue ? "" : declaration.CancelTS.Value.ToString("dd.MM.yyyy HH:mm");
                        AmendmentDTCurrent = !declaration.AmdTS.HasValue ? "" : declaration.AmdTS.Value.ToString("dd.MM.yyyy HH:mm");

                        // ToList gives the view its own list of the item objects as they stand at
                        // this moment.
                        GoodsItemsCurrent = new ListCollectionView(declaration.ConsignmentItems.ToList());

                        InvoicingPartyTIN = declaration.InvoicingPartyTIN ?? "";
                        InvoicingPartyName = declaration.InvoicingPartyName ?? "";
                        TransporterTIN = declaration.TransporterTIN ?? "";
                        TransporterName = declaration.TransporterName ?? "";
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        IsDetailsLoading = false;
                    }
                };
                loader.Load(CurrentDeclaration.DID);
            }
        }

        /// <summary>
        /// Requests the message list for the current declaration from a loader created with the
        /// code 01; with no current row nothing is requested.
        /// </summary>
        private void LoadNCTSMessages()
        {
            if (CurrentDeclaration == null) return;
            IsMessagesLoading = true;

            using (var loader = new DeclMessageLoader("01"))
            {
                loader.MessagesLoaded = (list) =>
                {
                    try
                    {
                        // Keeps the list only when its first message carries the current DID, so a
                        // result for a declaration the user has already left is discarded; an
                        // empty list also sets NCTSMessages to null.
                        if (list.FirstOrDefault() != null && list.FirstOrDefault().DID == CurrentDeclaration.DID)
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
                        IsMessagesLoading = false;
                    }
                };
                loader.Load(CurrentDeclaration.DID);
            }
        }

        /// <summary>
        /// Opens the message viewer for the grid's current message; the item argument from the
        /// command is not used. A current item that is not an NCTSMessage makes the cast give null,
        /// and the MessageID read then throws inside the try and ends in the error box.
        /// </summary>
        private void ShowMessageData(object item)
        {
            if (NCTSMessages == null || NCTSMessages.CurrentItem == null) return;
            NCTSMessage message = null;
            message = NCTSMessages.CurrentItem as NCTSMessage;
            try
            {
                NCTSMessageVM messageVM = new NCTSMessageVM();
                messageVM.LoadMessage(message.MessageID);
                _uiService.ShowDialogView<NCTSMessageVM>("NCTSMessageView", messageVM, ViewPosition.OwnerCenter, ViewLayout.FullScreen, 780, 800);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

        #region Printing

        /// <summary>
        /// Prints the full current declaration after adding barcodes and office and country names
        /// to the loaded object; the report is chosen by procedure type, status and item count.
        /// Example: simplified procedure, 3 items, status 000 gives DeclarationSimple with the
        /// watermark parameter. Not simplified, 1 item, status 029 gives DeclarationSingleSimple.
        /// Not simplified, 2 items, status 000 gives Declaration.
        /// </summary>
        private void PrintDeclaration()
        {
            if (CurrentDeclaration == null)
            {
                return;
            }
            try
            {
                var printVM = new PrintVM();
                var printData = new PrintData();
                using (var repository = new DeclarationRepository())
                {
                    var declaration = repository.GetDeclarationFull(CurrentDeclaration.DID);
                    // Barcodes are set before the declaration is added as a data source, so the
                    // report sees them.
                    SetupBarcode(declaration);
                    // Page counting is requested only for declarations with more than one goods
                    // item.
                    if (declaration.ConsignmentItems.Count > 1) printData.CalculatePageCount = true;
                    //set offices display
                    CustomsOffice copt = ReferenceDataCatalog.Current.CustomsOffices.FirstOrDefault(c => c.Code == declaration.CODeparture);
                    CustomsOffice codest = ReferenceDataCatalog.Current.CustomsOffices.FirstOrDefault(c => c.Code == declaration.CODestination);
                    Country cdisp = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == declaration.CountryDispatch);
                    Country cdest = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == declaration.CountryDestination);
                    declaration.CODepartureName = copt == null ? "" : copt.Descr;
                    declaration.CODestinationName = codest == null ? "" : codest.Descr;
                    declaration.CountryDepartureName = cdisp == null ? "" : cdisp.Descr;
                    declaration.CountryDestinationName = cdest == null ? "" : cdest.Descr;

                    printData.DataSources.Add("declaration", declaration);
                    if (declaration.SimplProcDept)
                    {
                        printData.ReportName = declaration.ConsignmentItems.Count == 1 ? "DeclarationSingleSimple" : "DeclarationSimple";
                        // The watermark parameter is added for every simplified declaration whose
                        // status is neither 029 nor 045.
                        if (declaration.StatusID != "029" && declaration.StatusID != "045")
                        {
                            printData.Parameters.Add("watermark", "NijePustenoUTranzit1");
                        }
                    }
                    else
                    {
                        if (declaration.StatusID == "029" || declaration.StatusID == "045")
                        {
                            printData.ReportName = declaration.ConsignmentItems.Count == 1 ? "DeclarationSingleSimple" : "DeclarationSimple";
                        }
                        else
                        {
                            printData.ReportName = declaration.ConsignmentItems.Count == 1 ? "DeclarationSingle" : "Declaration";
                        }
                    }

                    // The file name prefers the MRN and falls back to the LRN: for example, an
                    // empty MRN with LRN L-7 gives TADL-7.
                    printData.ReportFileName = "TAD" + (string.IsNullOrEmpty(declaration.MRN) ? declaration.LRN : declaration.MRN);
                    printVM.PrintData = printData;
                    _uiService.ShowDialogView<PrintVM>("PrintView", printVM, ViewPosition.OwnerCenter, ViewLayout.ShellTab, 800, 0);
                }
            }
            catch (Exception exc)
            {
                string message = exc.GetInnerExceptionMessage();
                MessageBox.Show(message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Asks for a report title first; printing starts only from the dialog's confirm callback.
        /// </summary>
        private void PrintDeclarationsList()
        {
            PrintTitleVM titleVM = new PrintTitleVM();
            titleVM.ViewTitle = "Naslov izveštaja";
            titleVM.ConfirmedCallbackAction = (title) =>
            {
                PrintDeclarationsList(title);
            };
            _uiService.ShowDialogView<PrintTitleVM>("PrintTitleView", titleVM, ViewPosition.OwnerCenter, ViewLayout.DialogModal, 0, 0);
        }

        private void PrintDeclarationsList(string title)
        {
            try
            {
                var printVM = new PrintVM();
                var printData = new PrintData();
                // Rows are taken from the view, so the list prints what the grid currently holds.
                // OrderNo is written onto the row objects themselves, numbering them 1, 2, 3 and
                // so on in view order.
                List<vDeclaration> declarations = Declarations.OfType<vDeclaration>().ToList();
                int rb = 1;
                foreach (var decl in declarations)
                {
                    decl.OrderNo = rb;
                    rb++;
                }
                printData.DataSources.Add("declarationsList", declarations);
                printData.ReportName = "DeclarationsList";
                printData.Parameters.Add(new KeyValuePair<string, string>("ReportTitle", title));
                // The file name carries today's date in dd.MM.yyyy form after NCTSLista.
                printData.ReportFileName = "NCTSLista" + DateTime.Now.ToString("dd.MM.yyyy"); ;
                printVM.PrintData = printData;
                _uiService.ShowDialogView<PrintVM>("PrintView", printVM, ViewPosition.OwnerCenter, ViewLayout.MaxScreen, 1000, 720);
            }
            catch (Exception exc)
            {
                string message = exc.GetInnerExceptionMessage();
                MessageBox.Show(message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Encodes the MRN and the LRN as Code 128 barcodes and stores the image bytes on the
        /// declaration and on each goods item, together with the plain number, so item pages can
        /// print them. A null or empty number leaves its barcode fields unset. Each item gets its
        /// own byte array from a separate SaveCanvasToByteArray call.
        /// </summary>
        private void SetupBarcode(Declaration decl)
        {
            try
            {
                if (!string.IsNullOrEmpty(decl.MRN))
                {
                    Barcode barcode = new Barcode();
                    var canvas = barcode.Encode(BarcodeLib.TYPE.CODE128, decl.MRN);
                    decl.MRNBarcode = CanvasHelper.SaveCanvasToByteArray(canvas);
                    foreach (DeclConsignmentItem item in decl.ConsignmentItems)
                    {
                        item.MRNBarcode = CanvasHelper.SaveCanvasToByteArray(canvas);
                        item.MRN = decl.MRN;
                    }
                }
                if (!string.IsNullOrEmpty(decl.LRN))
                {
                    Barcode barcode = new Barcode();
                    var canvas = barcode.Encode(BarcodeLib.TYPE.CODE128, decl.LRN);
                    decl.LRNBarcode = CanvasHelper.SaveCanvasToByteArray(canvas);
                    foreach (DeclConsignmentItem item in decl.ConsignmentItems)
                    {
                        item.LRNBarcode = CanvasHelper.SaveCanvasToByteArray(canvas);
                        item.LRN = decl.LRN;
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Prints a confirmation from the declaration's ND045A message. No ND045A, or no stored
        /// data for it, gives a warning instead. The message XML must have a Data element and a
        /// signature Object. A missing Data, Signature or Object, or a Principal without one of its
        /// six child elements, makes the lookups throw and ends in the error box. The write-off
        /// date is the signing time as raw text.
        /// </summary>
        private void PrintND045AConfirmation()
        {
            if (CurrentDeclaration == null)
            {
                return;
            }
            try
            {
                Velvator.Printing.PrintVM printVM = new PrintVM();
                PrintData printData = new PrintData();
                NCTSMessage nd045A = null;
                NCTSMessageData nd045AData = null;
                string writeOffDate = "";
                string principalName = "";
                string principalAddress = "";
                string principalPostalCode = "";
                string principalCity = "";
                string principalCountry = "";
                string principalTIN = "";
                string customsOfficeDeparture = "";
                string customsOfficePresentation = "";

                using (var repository = new NCTSMessageRepository())
                {
                    nd045A = repository.All.Where(m => m.DID == CurrentDeclaration.DID && m.MessageType == NCTSMessageTypes.ND045A).FirstOrDefault();
                    if (nd045A == null)
                    {
                        MessageBox.Show("Neispravan status deklaracije!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    nd045AData = repository.GetMessageData(nd045A.MessageID);
                    if (nd045AData == null)
                    {
                        MessageBox.Show("Učitavanje poruke ND045A nije moguće!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    XDocument messageData = XDocument.Parse(nd045AData.MessageData);
                    // Element names are matched without a namespace, so Data, Principal and the
                    // office elements must be unqualified in the stored XML.
                    XElement Principal = messageData.Descendants("Data").FirstOrDefault().Descendants("Principal").FirstOrDefault();
                    if (Principal != null)
                    {
                        principalName = Principal.Element("Name").Value;
                        principalAddress = Principal.Element("StreetNumber").Value;
                        principalPostalCode = Principal.Element("PostalCode").Value;
                        principalCity = Principal.Element("City").Value;
                        principalCountry = Principal.Element("Country").Value;
                        principalTIN = Principal.Element("TIN").Value;
                    }


                    // A missing office element leaves an empty string; a present one must contain
                    // ReferenceNumber.
                    XElement CustomsOfficeDeparture = messageData.Descendants("Data").FirstOrDefault().Descendants("CustomsOfficeDeparture").FirstOrDefault();
                    if (CustomsOfficeDeparture != null) customsOfficeDeparture = CustomsOfficeDeparture.Element("ReferenceNumber").Value;


                    XElement CustomsOfficePresentation = messageData.Descendants("Data").FirstOrDefault().Descendants("CustomsOfficePresentation").FirstOrDefault();
                    if (CustomsOfficePresentation != null) customsOfficePresentation = CustomsOfficePresentation.Element("ReferenceNumber").Value;


                    // The signing time is found under the XML-DSig Signature and its Object, in
                    // the XAdES namespace; a missing SigningTime leaves the write-off date empty.
                    XNamespace Std = "http://www.w3.org/2000/09/xmldsig#";
                    XElement Signature = messageData.Descendants(Std + "Signature").FirstOrDefault();
                    XNamespace Etsi = "http://uri.etsi.org/01903/v1.3.2#";
                    XElement Objectt = Signature.Descendants(Std + "Object").FirstOrDefault();
                    XElement SigningTime = Objectt.Descendants(Etsi + "SigningTime").FirstOrDefault();
                    if (SigningTime != null) writeOffDate = SigningTime.Value;
                }
                // PrintTime uses the current culture's short date and time formats.
                var confirmation = new ND045AConfirmation
                {
                    MRN = CurrentDeclaration.MRN,
                    WriteOffDate = writeOffDate,
                    MessageID = nd045A.UniqueID.ToString(),
                    PrincipalName = principalName,
                    PrincipalAddress = principalAddress,
                    PrincipalPostalCode = principalPostalCode,
                    PrincipalCity = principalCity,
                    PrincipalCountry = principalCountry,
                    PrincipalTIN = principalTIN,
                    CustomsOfficeDeparture = customsOfficeDeparture,
                    CustomsOfficePresentation = customsOfficePresentation,
                    PrintTime = "Potvrda je štampana dana " + DateTime.Now.ToShortDateString() + " u " + DateTime.Now.ToShortTimeString() + " h"

                };
                // Only the MRN is encoded; an empty MRN leaves MRNBarcode unset.
                SetupBarcodeNDO45A(confirmation);

                printData.DataSources.Add("ND045A", confirmation);
                printData.ReportName = "ND045AConfirmation";
                printData.ReportFileName = "PotvrdaND045A" + (string.IsNullOrEmpty(confirmation.MRN) ? "" : confirmation.MRN);
                printVM.PrintData = printData;
                _uiService.ShowDialogView<PrintVM>("PrintView", printVM, ViewPosition.OwnerCenter, ViewLayout.ShellTab, 800, 0);
            }
            catch (Exception exc)
            {
                string message = exc.GetInnerExceptionMessage();
                MessageBox.Show(message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Same encoding as SetupBarcode, applied to the confirmation's MRN alone.
        /// </summary>
        private void SetupBarcodeNDO45A(ND045AConfirmation confirmation)
        {
            try
            {
                if (!string.IsNullOrEmpty(confirmation.MRN))
                {
                    Barcode barcode = new Barcode();
                    var canvas = barcode.Encode(BarcodeLib.TYPE.CODE128, confirmation.MRN);
                    confirmation.MRNBarcode = CanvasHelper.SaveCanvasToByteArray(canvas);
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        #endregion

        /// <summary>
        /// Opens the non-arrival record for the current declaration. An existing record for the DID
        /// is opened whatever the status, and a new one is created only when the stored status is
        /// 140.
        /// </summary>
        private void AddNewNonArrivalInfo()
        {
            try
            {
                if (CurrentDeclaration == null)
                {
                    MessageBox.Show("Niste označili deklaraciju!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                string currentStatus;
                using (var repository = new DeclarationRepository())
                {
                    currentStatus = repository.GetDeclarationStatus(CurrentDeclaration.DID);
                }
                bool exists=false;
                using (var repository = new NonArrivalInfoRepository())
                {
                    exists = repository.All.Any(d => d.DID == CurrentDeclaration.DID);
                }
                if (!exists)
                {
                    if (currentStatus != "140")
                    {
                        MessageBox.Show("Neispravan status deklaracije", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    NonArrivalInfoVM nonArrivalInfoVM = new NonArrivalInfoVM();
                    nonArrivalInfoVM.CreateNew(CurrentDeclaration.DID);
                    _uiService.ShowView<NonArrivalInfoVM>("NonArrivalInfoView", nonArrivalInfoVM, ViewPosition.OwnerCenter, ViewLayout.ShellTab);
                }
                else
                {
                    NonArrivalInfoVM nonArrivalInfoVM = new NonArrivalInfoVM();
                    nonArrivalInfoVM.LoadData(CurrentDeclaration.DID);
                    _uiService.ShowView<NonArrivalInfoVM>("NonArrivalInfoView", nonArrivalInfoVM, ViewPosition.OwnerCenter, ViewLayout.ShellTab);
                }

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        #region NCTS Exchange

        /// <summary>
        /// Opens the exchange view as a titleless dialog owned by the shell, in manual closing
        /// mode; when the exchange reports completion, the list reloads.
        /// </summary>
        private void NCTSExchangeData()
        {
            try
            {
                var exchVM = new DataExchangeVM(new Velvator.ECCGW.NCTSClientFactory());
                exchVM.ExchangeCompleted = () =>
                {
                    LoadDataInternal();
                };
                _uiService.ShowView<DataExchangeVM>("DataExchangeView", exchVM, ViewPosition.Some, ViewLayout.DialogNoTitle, ApplicationContext.Current.ShellViewID, ViewClosingModeEnum.Manual, 0, 0);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

        private void ShowNCTSLog()
        {
            try
            {
                NCTSLogVM logVM = new NCTSLogVM();
                _uiService.ShowDialogView<NCTSLogVM>("NCTSLogView", logVM, ViewPosition.OwnerCenter, ViewLayout.FullScreen, 0, 0);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Lets the user pick a signing certificate and assigns the result even when a message
        /// comes back; a non-empty message is shown as a warning. CertificateSelectedEvent is
        /// published with an empty payload in both cases, but not when selection throws.
        /// </summary>
        private void SelectCertificate()
        {
            bool hasSuccess = true;
            try
            {
                string message = "";
                XAdESSigner.Current.Certificate = XAdESSigner.Current.SelectCertificate(out message);
                if (message != "")
                {
                    MessageBox.Show(message, "Greška u izboru sertifikata", MessageBoxButton.OK, MessageBoxImage.Warning);
                    hasSuccess = false;
                }
                _eventAggregator.GetEvent<CertificateSelectedEvent>().Publish("");
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                hasSuccess = false;
            }
        }

        /// <summary>
        /// START disables exchange and END enables it; other codes leave the flag as it is.
        /// </summary>
        private void NCTSExchangeProgressChanged(DataExchangeArgs e)
        {
            if (e.MessageCode == "START") IsDataExchangeEnabled = false;
            if (e.MessageCode == "END") IsDataExchangeEnabled = true;
        }

        /// <summary>
        /// Applies the status selection and the title from the navigation event, then reloads; the
        /// title appears through SetupDocumentListTitle, which that reload runs.
        /// </summary>
        private void DeclarationsNavigationChanged(DeclarationNavigationEventArgs e)
        {
            _selectedStatuses = e.DocumentStatuses;
            _selectionTitle = e.SelectionTitle;
            LoadDataInternal();
        }

        #region Events

        /// <summary>
        /// Activation ignores the item and edits the view's current declaration.
        /// </summary>
        private void ItemActivated(object item)
        {
            EditDeclaration();
        }

        /// <summary>
        /// Only F5 is handled, by reloading with the default query.
        /// </summary>
        private void ItemsKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case Key.F5:
                    LoadDataInternal();
                    break;

                default:
                    return;
            }
        }

        #endregion

        private void ViewKeyDown(KeyEventArgsConverted e)
        {

        }
        #region Constructor
        /// <summary>
        /// MEF builds the instance through this importing constructor. Dates are set before the
        /// commands exist, and the event subscriptions come last. Nothing is loaded here, so
        /// Declarations stays null until a load command, a navigation event, a DatePeriod change or
        /// F5.
        /// </summary>
        [ImportingConstructor]
        public TDeclarationListVM(IUIViewService uiService, IEventAggregator eventAggregator)
        {
            _uiService = uiService;
            _eventAggregator = eventAggregator;

            SetUpDates();
            InitializeCommands();
            SubscribeEventAggregator();
            IsDataExchangeEnabled = true;
        }

        #endregion
    }
}
