/*
 * Backs a guarantee list screen. It keeps a ListCollectionView of GMSGuarantee rows loaded from
 * GuaranteeViewRepository, and its RelayCommands open editors, access code requests, query
 * requests, data exchange and the NCTS log for the current row. The status filter arrives as a
 * GuaranteeNavigationEvent on the Prism event aggregator; the handler stores the statuses and
 * reloads. The list is also reloaded after a query request is created and when a data exchange
 * reports completion. NCTSExchangeProgressEvent messages switch IsDataExchangeEnabled off on START
 * and back on at END. Each action catches its own exceptions and shows them in a message box
 * instead of letting them propagate.
 */
using Microsoft.Practices.Prism.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Velvator.Data;
using Velvator.ECCGW;
using Velvator.Model;
using Velvator.Shared;
using System.Windows.Data;

namespace Velvator.ViewModels
{
    /// <summary>
    /// The Shared policy gives one instance to everything importing the "GListVM" contract, so the
    /// filter, current position and event subscriptions are common to every view that uses it.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export("GListVM", typeof(ViewModelBase))]
    public class GListVM : ViewModelBase
    {
        private readonly IUIViewService _uiService;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Status IDs used as the filter. Only GuaranteesNavigationChanged sets this field, and
        /// LoadDataInternal reads its Count, so a load needs a navigation event first.
        /// </summary>
        private List<int> _selectedStatuses;
        private bool _isDataLoading = false;
        private bool _isDataExchangeEnabled = false;
        /// <summary>
        /// One repository instance is reused for every load during the life of this view model.
        /// </summary>
        private GuaranteeViewRepository _repository = new GuaranteeViewRepository();
        /// <summary>
        /// Each load replaces this with a new view instead of refilling the old one.
        /// </summary>
        private ListCollectionView _guarantees;

        [ImportingConstructor]
        public GListVM(IUIViewService uiService, IEventAggregator eventAggregator)
        {
            _uiService = uiService;
            _eventAggregator = eventAggregator;

            // Exchange starts enabled; only a START progress message turns it off.
            IsDataExchangeEnabled = true;

            InitializeCommands();
            // Subscriptions are made once here. Because the instance is shared, each published
            // event reaches this single view model.
            SubscribeEventAggregator();
        }


        #region Commands
        public RelayCommand LoadDataCommand { get; set; }
        public RelayCommand AddNewGuaranteeCommand { get; set; }
        public RelayCommand EditGuaranteeCommand { get; set; }
        public RelayCommand DeleteGuaranteeCommand { get; set; }
        public RelayCommand AddAccessCodesCommand { get; set; }
        public RelayCommand CreateGQueryMessageCommand { get; set; }
        public RelayCommand ShowErrorsCommand { get; set; }
        public RelayCommand ExchangeDataCommand { get; set; }
        public RelayCommand ShowNCTSLogCommand { get; set; }
        /// <summary>
        /// The activated item is passed in, but ItemActivated ignores it and edits CurrentGuarantee
        /// instead.
        /// </summary>
        public RelayCommand<object> ItemActivatedCommand { get; set; }
        public RelayCommand<KeyEventArgsConverted> ItemsKeyDownCommand { get; set; }

        private void InitializeCommands()
        {
            LoadDataCommand = new RelayCommand(LoadDataInternal);
            AddNewGuaranteeCommand = new RelayCommand(AddNewGuarantee);
            EditGuaranteeCommand = new RelayCommand(EditGuarantee);
            CreateGQueryMessageCommand = new RelayCommand(CreateGQueryRequestMessage);
            AddAccessCodesCommand = new RelayCommand(AddAccessCodes);
            ExchangeDataCommand = new RelayCommand(ExchangeData);
            ShowNCTSLogCommand = new RelayCommand(ShowNCTSLog);
            ItemActivatedCommand = new RelayCommand<object>(ItemActivated);
            ItemsKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(ItemsKeyDown);
        }
        #endregion

        #region Data load events
        private void SubscribeEventAggregator()
        {
            _eventAggregator.GetEvent<GuaranteeNavigationEvent>().Subscribe(GuaranteesNavigationChanged);
            _eventAggregator.GetEvent<NCTSExchangeProgressEvent>().Subscribe(NCTSExchangeProgressChanged);
        }
        #endregion

        #region Properties
        public bool IsDataLoading
        {
            get
            {
                return _isDataLoading;
            }
            set
            {
                _isDataLoading = value;
                this.RaisePropertyChanged("IsDataLoading");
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
                this.RaisePropertyChanged("IsDataExchangeEnabled");
            }
        }

        /// <summary>
        /// Reads and moves the current item of Guarantees, so it needs a loaded view. It is null
        /// when no row is current or when the current row is not a GMSGuarantee.
        /// </summary>
        public GMSGuarantee CurrentGuarantee
        {
            get { return Guarantees.CurrentItem as GMSGuarantee; }
            set { Guarantees.MoveCurrentTo(value); }
        }

        /// <summary>
        /// The setter raises change notification for the whole view, which is how bound lists pick
        /// up each reload.
        /// </summary>
        public ListCollectionView Guarantees
        {
            get { return _guarantees; }
            set
            {
                _guarantees = value;
                this.RaisePropertyChanged("Guarantees");
            }
        }
        #endregion

        #region Methods

        #region Data methods
        /// <summary>
        /// Rebuilds the list from the repository using the stored statuses, then tries to reselect
        /// the row at the same index as before. IsDataLoading is on for the duration.
        /// </summary>
        private void LoadDataInternal()
        {
            try
            {

                IsDataLoading = true;

                // Index of the old view's current row, used to reselect after the reload; it is 0
                // when nothing has been loaded yet.
                int lastPos = 0;
                if (Guarantees != null) lastPos = Guarantees.CurrentPosition;

                // One predicate per selected status, in list order, all handed together to
                // GetGuarantees; an empty status list gives an empty array.
                System.Linq.Expressions.Expression<Func<GMSGuarantee, bool>>[] whereClause =
                    new System.Linq.Expressions.Expression<Func<GMSGuarantee, bool>>[_selectedStatuses.Count];
                int i = 0;
                foreach (int status in _selectedStatuses)
                {
                    whereClause[i] = d => d.StatusID == status;
                    i++;
                }

                Guarantees = new ListCollectionView(_repository.GetGuarantees(whereClause));                                
                // If the old position was 7 and the reload returns 5 rows, the last row (index 4)
                // becomes current; with 0 rows there is nothing to select. A stored -1, meaning no
                // current row, goes to MoveCurrentToPosition and leaves nothing selected.
                if (Guarantees.Count == 0 || lastPos >= Guarantees.Count)
                {
                    Guarantees.MoveCurrentToLast();
                }
                else
                {
                    Guarantees.MoveCurrentToPosition(lastPos);
                }
            }
            catch (Exception ex)
            {
                // Any exception from building the filter or from the repository is shown and
                // swallowed; finally still clears IsDataLoading.
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                IsDataLoading = false;
            }
        }

        /// <summary>
        /// Opens the editor for a new guarantee through ShowDialogView. Unlike EditGuarantee, it
        /// leaves IsDataLoading alone and has no error handler.
        /// </summary>
        private void AddNewGuarantee()
        {
            GuaranteeVM model = new GuaranteeVM();
            model.CreateNew();
            model.ViewTitle = "Nova garancija";
            _uiService.ShowDialogView<GuaranteeVM>("GuaranteeView", model, ViewPosition.Screen, ViewLayout.WithSave);
        }

        /// <summary>
        /// Loads the current guarantee by GRN into a new GuaranteeVM and opens it through ShowView.
        /// A warning is shown if no row is current.
        /// </summary>
        private void EditGuarantee()
        {
            try
            {
                if (CurrentGuarantee == null)
                {
                    MessageBox.Show("Niste označili garanciju!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // IsDataLoading covers only loading by GRN and opening the view, and is cleared in
                // finally even when the load throws.
                IsDataLoading = true;
                GuaranteeVM model = new GuaranteeVM();
                model.LoadGuarantee(this.CurrentGuarantee.GRN);
                _uiService.ShowView<GuaranteeVM>("GuaranteeView", model, ViewPosition.Screen, ViewLayout.WithSave);
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one shows the inner exception's message.
                MessageBox.Show(ex.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                IsDataLoading = false;
            }
        }

        /// <summary>
        /// Opens an access code request dialog for the current guarantee, or warns when no row is
        /// current.
        /// </summary>
        private void AddAccessCodes()
        {
            try
            {
                if (CurrentGuarantee == null)
                {
                    MessageBox.Show("Niste označili garanciju!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // A new request for the current guarantee, saved in its dialog and sent from the
                // request list, as the requests made there are.
                var viewModel = new ACRequestVM();
                viewModel.CreateNew();
                // The request is prefilled with the current guarantee's GRN and primary access
                // code.
                viewModel.GRN = CurrentGuarantee.GRN;
                viewModel.AccessCodePrimary = CurrentGuarantee.ACodePrim;
                viewModel.ViewTitle = "Zahtev za pristupne kodove garancije";
                _uiService.ShowDialogView("ACRequestView", viewModel, ViewPosition.CenterScreen, ViewLayout.Fixed, 0, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Creates a guarantee query request for the current row, queues an outgoing NCTS message
        /// for it, then marks the request as sent and reloads the list.
        /// </summary>
        private void CreateGQueryRequestMessage()
        {
            try
            {
                if (CurrentGuarantee == null)
                {
                    MessageBox.Show("Niste označili garanciju!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // The request repository stays open while the message is built, because the
                // request's status and scenario ID are set only after the message is saved.
                using (GQRequestRepository reqRepo = new GQRequestRepository())
                {
                    GMSGQueryRequest req = reqRepo.CreateNew();

                    //Generate unique ID
                    DateTime now = DateTime.Now;
                    // RequestID is "02GMS" followed by day, month, two-digit year, hour, minute
                    // and second, each two digits, for 17 characters in all; two requests made in
                    // the same second get the same ID.
                    string iD = "02GMS";
                    iD += now.Day.ToString().PadLeft(2, '0');
                    iD += now.Month.ToString().PadLeft(2, '0');
                    iD += now.Year.ToString().Substring(2, 2);
                    iD += now.Hour.ToString().PadLeft(2, '0');
                    iD += now.Minute.ToString().PadLeft(2, '0');
                    iD += now.Second.ToString().PadLeft(2, '0');
                    req.RequestID = iD;

                    req.RequesterTIN = ApplicationContext.Current.CompanyData.CompanyTIN;
                    req.RequesterRole = "principal";
                    req.StatusID = "000";
                    req.StatusDT = DateTime.Now;

                    req.EmpID = ApplicationContext.Current.User.EmpID;

                    // A single query covers the guarantee from 15 days before now until one day
                    // after, using its primary access code.
                    req.GMSGQueries.Add(new GMSGQuery()
                    {
                        RequestID = iD,
                        GRN = CurrentGuarantee.GRN,
                        AccessCode = CurrentGuarantee.ACodePrim,
                        QueryType = 1,
                        QueryFrom = DateTime.Now.AddDays(-15),
                        QueryTo = DateTime.Now.AddDays(1),
                        PrincipalTIN = ApplicationContext.Current.CompanyData.CompanyTIN
                    });
                    // The request is saved before the NCTS message is built; the message points
                    // back to it through GQRequestID.
                    reqRepo.Save(false);

                    // A single scenario ID is written into the message participant and, through
                    // SetScenarioID below, into the request.
                    Guid scenarioID = Guid.NewGuid();

                    using (NCTSMessageRepository msgRepo = new NCTSMessageRepository())
                    {
                        NCTSMessage msg = msgRepo.CreateNCTSMessage();
                        msg.OperationType = "SEND"; //do not change
                        msg.UniqueID = Guid.NewGuid();
                        msg.Version = "1.0";
                        msg.Domain = "GMS";
                        msg.MessageType = "ND034A";
                        msg.MessageStatus = 0;
                        msg.EmpID = ApplicationContext.Current.User.EmpID;
                        msg.GQRequestID = iD;
                        msg.MessageSource = "01"; //GMS

                        msg.MessageParticipants.Add(new MessageParticipant()
                        {
                            CommAuthID = ApplicationContext.Current.GWParameters.CommunicationAuthorizationID,
                            OrganizationID = ApplicationContext.Current.CompanyData.CompanyTIN,
                            ScenarioID = scenarioID,
                            ReferenceNumber = iD,
                            AppID = "",
                            AppVersion = ""
                        });
                        msgRepo.Save();
                    }

                    // The request moves from "000" to "034" and gets its scenario ID only after
                    // the message is saved. An exception before this point leaves the saved
                    // request at "000".
                    reqRepo.SetStatus(iD, "034");
                    reqRepo.SetScenarioID(iD, scenarioID);
                }

                // Reloads with the current filter and keeps the selected index.
                LoadDataInternal();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

        #region Exchange Data
        /// <summary>
        /// Opens the data exchange view with a GMS client factory; its completion callback
        /// refreshes this list.
        /// </summary>
        private void ExchangeData()
        {
            try
            {
                DataExchangeVM model = new DataExchangeVM(new GMSClientFactory());
                // The callback reloads the list when the exchange view model reports completion.
                model.ExchangeCompleted = new Action(() => {
                    LoadDataInternal();
                });
                _uiService.ShowView<DataExchangeVM>("DataExchangeView", model, ViewPosition.BottomRight, ViewLayout.WithClose);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Only the START and END codes matter; any other code leaves IsDataExchangeEnabled as it
        /// is.
        /// </summary>
        private void NCTSExchangeProgressChanged(DataExchangeArgs e)
        {
            if (e.MessageCode == "START")
                this.IsDataExchangeEnabled = false;

            if (e.MessageCode == "END")
                this.IsDataExchangeEnabled = true;
        }

        private void ShowNCTSLog()
        {
            try
            {
                NCTSLogVM model = new NCTSLogVM();
                _uiService.ShowDialogView<NCTSLogVM>("NCTSLogView", model, ViewPosition.Screen, ViewLayout.WithOK);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

        #region Events 
        /// <summary>
        /// Replaces the filter with the statuses carried by the event, then reloads; this is the
        /// only place the filter is set.
        /// </summary>
        private void GuaranteesNavigationChanged(GuaranteeNavigationEventArgs e)
        {
            //Set property to current value
            _selectedStatuses = e.DocumentStatuses;

            //Resfresh data
            LoadDataInternal();
        }

        private void ItemActivated(object item)
        {
            EditGuarantee();
        }

        private void ItemsKeyDown(KeyEventArgsConverted e)
        {

        }

        private void ViewKeyDown(KeyEventArgsConverted e)
        {

        } 
        #endregion
        #endregion
    }
}
