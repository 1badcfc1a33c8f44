/*
 * Shows partner CAID authorizations from a PartnerCAIDModel in a dialog, lets the user add and
 * save entries, and passes the chosen entry's CAID and PPass to the CAIDSelected callback.
 * LoadData queues the model load on the UI dispatcher and then wraps the model's Authorizations
 * list in a new ListCollectionView. Adding a row rebuilds that view the same way. Key commands
 * from the view, the table and the filter either close the dialog through IUIViewService using
 * ViewID, add a row (F7 in the table) or confirm the selection (Enter in the filter, or activating
 * an item). Exceptions from the model's add, save and load calls are caught and shown in an error
 * message box rather than rethrown.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Data;
using System.Threading;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Velvator.Controls;
using Velvator.MasterData;
using Velvator.Model;
using Velvator.Shared;
using Velvator.ReferenceData;

using CommonServiceLocator;

namespace Velvator.ViewModels
{
    public class AuthorizationsVM: WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData
    {
        #region Constructor

        /// <summary>
        /// The commands are created before the service lookup. ServiceLocator.Current must already
        /// be configured, and must be able to resolve IUIViewService, when this view model is
        /// constructed.
        /// </summary>
        public AuthorizationsVM()
        {
            InitializeCommands();

            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();

            ViewTitle = "AUTORIZACIJE";
        }

        #endregion

        #region Content Properties

        /// <summary>
        /// A single model instance, fixed for the life of the view model, backs every load, add and
        /// save, so CAIDs always wraps this model's list.
        /// </summary>
        private readonly PartnerCAIDModel _model = new PartnerCAIDModel();
        private readonly IUIViewService _uiService;
        private bool _isCAIDFocused;
        private bool _isFilterFocused;
        /// <summary>
        /// Holds the view exposed as CAIDs. It is replaced with a new instance after each load or
        /// add rather than refreshed in place, so any sort, filter or current position on the old
        /// view is lost.
        /// </summary>
        private ListCollectionView _guarantees;
        /// <summary>
        /// Bound to the grid selection. ConfirmSelection refuses to proceed while it is null.
        /// </summary>
        private PartnerCAID _currentItem;
        /// <summary>
        /// Caller retrieves CAID and PPass of the selected item from this delegate.
        /// </summary>
        public Action<string, string> CAIDSelected { get; set; }

        private string _viewTitle = "";

        #endregion
        // Content Properties

        #region Commands

        public RelayCommand AddNewCommand { get; set; }

        public RelayCommand SaveCommand { get; set; }

        public RelayCommand<object> ItemActivatedCommand { get; set; }

        /// <summary>
        /// Keyboard shortcuts for view.
        /// </summary>
        public RelayCommand<KeyEventArgsConverted> ViewKeyDownCommand { get; set; }

        /// <summary>
        /// Keyboard shortcuts for GridView.
        /// </summary>
        public RelayCommand<KeyEventArgsConverted> TableKeyDownCommand { get; set; }

        /// <summary>
        /// Keyboard shortcuts for Filter TextBox.
        /// </summary>
        public RelayCommand<KeyEventArgsConverted> FilterKeyDownCommand { get; set; }

        public RelayCommand ViewLoadedCommand { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Creates ICommands.
        /// </summary>
        private void InitializeCommands()
        {
            // Every command is built without a CanExecute predicate, so all of them are always
            // enabled, and the key handlers do their own filtering by key.
            AddNewCommand = new RelayCommand(AddNewCAID);
            SaveCommand = new RelayCommand(SaveChanges);
            ViewKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(ViewKeyDown);
            TableKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(TableKeyDown);
            FilterKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(FilterKeyDown);
            ItemActivatedCommand = new RelayCommand<object>(ItemActivated);
            ViewLoadedCommand = new RelayCommand(ViewLoaded);
        }

        /// <summary>
        /// Gets/Sets user control title.
        /// </summary>
        public string ViewTitle
        {
            get
            {
                return _viewTitle;
            }
            set
            {
                _viewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }
        
        /// <summary>
        /// True if CAID textbox requires focus.
        /// </summary>
        public bool IsCAIDFocused
        {
            get { return _isCAIDFocused; }
            set
            {
                _isCAIDFocused = value;
                RaisePropertyChanged("IsCAIDFocused");
            }
        }

        /// <summary>
        /// True if Filter textbox requires focus.
        /// </summary>
        public bool IsFilterFocused
        {
            get { return _isFilterFocused; }
            set
            {
                _isFilterFocused = value;
                RaisePropertyChanged("IsFilterFocused");
            }
        }

        /// <summary>
        /// Gets/Sets CAIDs collection.
        /// </summary>
        public ListCollectionView CAIDs
        {
            get { return _guarantees; }
            set 
            { 
                _guarantees = value;
                RaisePropertyChanged("CAIDs");
            }
        }

        /// <summary>
        /// Gets/Sets currently selected CAID.
        /// </summary>
        public PartnerCAID CurrentItem
        {
            get { return _currentItem; }
            set 
            { 
                _currentItem = value;
                RaisePropertyChanged("CurrentItem"); 
            }
        }
        
        /// <summary>
        /// Loads view model data.
        /// </summary>
        public void LoadData()
        {
            LoadCAIDs();
        }

        /// <summary>
        /// Adds new CAID.
        /// </summary>
        private void AddNewCAID()
        {
            try
            {
                _model.AddNew();
                // Rewrapping the list makes the added item appear. The setter raises CAIDs so the
                // grid rebinds. The cast requires Authorizations to implement IList, otherwise an
                // InvalidCastException is thrown and shown in the message box.
                CAIDs = new ListCollectionView((System.Collections.IList)_model.Authorizations);
                // Setting false before true gives the focus binding a real change to true every
                // time, even if the flag was already true from an earlier add.
                IsCAIDFocused = false;
                IsCAIDFocused = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Saves CAID changes.
        /// </summary>
        private void SaveChanges()
        {
            try
            {
                // Only the model is touched here. The CAIDs view is not rebuilt after saving, and
                // a failure leaves the current list as it was.
                _model.SaveChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Loads CAIDs.
        /// </summary>
        private void LoadCAIDs()
        {
            // BeginInvoke returns at once, so LoadData completes before any data is loaded. The
            // delegate runs later on the UI thread at Background priority, after rendering and
            // input work. The model load itself therefore still runs on the UI thread.
            DispatcherHelper.UIDispatcher.BeginInvoke(
                    new ThreadStart(() =>
                    {
                        // The try sits inside the delegate because an exception there would
                        // otherwise escape on the dispatcher, far from the LoadData caller.
                        try
                        {
                            _model.LoadCAIDs();
                            CAIDs = new ListCollectionView((System.Collections.IList)_model.Authorizations);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }),
                    System.Windows.Threading.DispatcherPriority.Background);
        }

        /// <summary>
        /// Handler for keyboard shortcuts in Table.
        /// </summary>
        private void ProcessTableF2(string codelistKey)
        {
        }

        /// <summary>
        /// Keyboard shortcuts for View.
        /// </summary>
        private void ViewKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case Key.F2:
                    break;

                case Key.F4:
                    break;

                case Key.Escape:
                    // Escape closes the dialog from the view, table or filter handler alike,
                    // without invoking CAIDSelected.
                    _uiService.CloseDialogView(ViewID);
                    break;

                case Key.F3:
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Handles keyborad shortcuts for Table.
        /// </summary>
        private void TableKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case Key.F2:
                    ProcessTableF2(e.SenderFieldID);
                    break;

                case Key.F4:
                    break;

                case Key.F7:
                    // Only the table handler maps F7 to adding a row. The view and filter handlers
                    // ignore F7.
                    AddNewCAID();
                    break;

                case Key.Escape:
                    _uiService.CloseDialogView(ViewID);
                    break;

                case Key.F3:
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Handles keyboard shortcuts for Filter.
        /// </summary>
        private void FilterKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case Key.Return:
                    // Enter in the filter box confirms whatever CurrentItem holds. It does not
                    // pick a match from the filter text itself.
                    ConfirmSelection();
                    break;

                case Key.Escape:
                    _uiService.CloseDialogView(ViewID);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Confirms the selection of CAID.
        /// </summary>
        private void ConfirmSelection()
        {
            // With nothing selected, a warning is shown and the dialog stays open.
            if (CurrentItem == null)
            {
                MessageBox.Show("Niste izabrali stavku!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                return; 
            }

            // The callback is optional. If no callback is set, the dialog still closes but the
            // selection is not passed to anyone.
            if (CAIDSelected != null)
                CAIDSelected(CurrentItem.CAID, CurrentItem.PPass);

            // The dialog is closed only after the callback returns, so the callback runs while the
            // dialog is still open.
            _uiService.CloseDialogView(ViewID);
            return;
        }

        /// <summary>
        /// Item activated in Table.
        /// </summary>
        /// <param name="item"></param>
        private void ItemActivated(object item)
        {
            // The activated item argument is ignored. Confirmation reads CurrentItem, so it
            // depends on the grid's selection binding having already updated CurrentItem to the
            // activated row.
            ConfirmSelection();
        }

        /// <summary>
        /// Loads view.
        /// </summary>
        private void ViewLoaded()
        {
            // Loaded priority defers the focus toggle until the view's load and layout work has
            // run, so the filter box exists when the binding asks for focus. The false-then-true
            // pair gives the binding a change to true even when the flag was already true.
            DispatcherHelper.UIDispatcher.BeginInvoke(
                    new ThreadStart(() =>
                    {
                        IsFilterFocused = false;
                        IsFilterFocused = true;
                    }),
                    System.Windows.Threading.DispatcherPriority.Loaded);
        }

        #endregion
        // Methods

        #region IDispose Members

        /// <summary>
        /// Releases resources.
        /// </summary>
        public void Dispose()
        {

        }

        #endregion

        #region IViewManagementViewModel Members
        public event EventHandler EndEdit;

        #endregion
        // IViewManagementViewModel Members

        #region IViewIdData Members

        public Guid ViewID { get; set; }

        #endregion
        // IViewIdData Members
    }
}
