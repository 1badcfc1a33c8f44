/*
 * Edits entries from a list of simplification IDs held by the supplied SPModel, and lets the user
 * pick one. LoadData reloads the model on the dispatcher and rebuilds the Simplifications view.
 * The add, save and delete commands act on the model and then rebuild or reload the view. Every
 * listed item gets a PropertyChanged handler that fills PrincipalName from the partner catalog
 * whenever PrincipalTIN changes. Escape closes the dialog, F7 in the table adds an entry, and
 * Enter in the filter passes the current item's SPID to SPSelected. Errors from model calls are
 * shown in message boxes rather than rethrown.
 */
using System;
using System.ComponentModel.Composition;
using GalaSoft.MvvmLight.Threading;
using GalaSoft.MvvmLight.Command;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Velvator.ReferenceData;
using Velvator.MasterData;
using Velvator.Model;
using Velvator.Shared;
using System.Windows;
using Telerik.Windows.Controls;


namespace Velvator.ViewModels
{
    public class SimplificationIDsVM : WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData
    {
        /// <summary>
        /// The model owns the SPIDs collection; this class only wraps it in views and attaches
        /// handlers to its items.
        /// </summary>
        private SPModel _model;
        private readonly IUIViewService _uiService;
        private string _viewTitle = "";
        private bool _isSPIDFocused;
        private bool _isFilterFocused;
        private ListCollectionView _simplifications;
        private NCTSSPID _currentItem;

        public SimplificationIDsVM(SPModel model)
            : base()
        {
            _model = model;
            InitializeCommands();

            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
            ViewTitle = "POJEDNOSTAVLJENJA";
        }

        #region Public Properties

        /// <summary>
        /// Receives the chosen SPID and an empty second argument. When null, confirming only closes
        /// the dialog.
        /// </summary>
        public Action<string,string> SPSelected
        {
            get;
            set;
        }



        public RelayCommand AddNewCommand
        {
            get;
            set;
        }

        public RelayCommand SaveCommand
        {
            get;
            set;
        }

        public RelayCommand DeleteCommand
        {
            get;
            set;
        }

        public RelayCommand<object> ItemActivatedCommand
        {
            get;
            set;
        }

        public RelayCommand<KeyEventArgsConverted> ViewKeyDownCommand
        {
            get;
            set;
        }

        public RelayCommand<KeyEventArgsConverted> TableKeyDownCommand
        {
            get;
            set;
        }

        public RelayCommand<KeyEventArgsConverted> FilterKeyDownCommand
        {
            get;
            set;
        }

        public RelayCommand ViewLoadedCommand
        {
            get;
            set;
        }

        private void InitializeCommands()
        {
            AddNewCommand = new RelayCommand(AddNewSP);

            SaveCommand = new RelayCommand(SaveChanges);

            DeleteCommand = new RelayCommand(Delete);

            ViewKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(ViewKeyDown);

            TableKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(TableKeyDown);

            FilterKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(FilterKeyDown);

            ItemActivatedCommand = new RelayCommand<object>(ItemActivated);

            ViewLoadedCommand = new RelayCommand(ViewLoaded);
        }

        public string ViewTitle
        {
            get
            {
                return this._viewTitle;
            }

            set
            {
                this._viewTitle = value;
                this.RaisePropertyChanged("ViewTitle");
            }
        }

        public bool IsSPIDFocused
        {
            get
            {
                return _isSPIDFocused;
            }

            set
            {
                _isSPIDFocused = value;
                RaisePropertyChanged("IsSPIDFocused");
            }
        }

        public bool IsFilterFocused
        {
            get
            {
                return _isFilterFocused;
            }

            set
            {
                _isFilterFocused = value;
                RaisePropertyChanged("IsFilterFocused");
            }
        }

        public ListCollectionView Simplifications
        {
            get
            {
                return _simplifications;
            }

            set
            {
                _simplifications = value;
                RaisePropertyChanged("Simplifications");
            }
        }

        public NCTSSPID CurrentItem
        {
            get
            {
                return _currentItem;
            }

            set
            {
                _currentItem = value;
                RaisePropertyChanged("CurrentItem");
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns before any data is loaded, because the reload is queued on the dispatcher.
        /// </summary>
        public void LoadData()
        {
            LoadSimplifactions();
        }

        #endregion

        #region Private Methods
        private void AddNewSP()
        {
            try
            {
                // The new item gets the principal-name handler here, since LoadSimplifactions
                // attaches it only on reload. A new view over SPIDs is then assigned, and
                // Simplifications raises a change so the bound list picks it up.
                var sp = this._model.AddNew();
                sp.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Item_PropertyChanged);
                this.Simplifications = new ListCollectionView(this._model.SPIDs);
                // Set to false and then to true, so listeners see a transition to true even when
                // the flag was already true.
                this.IsSPIDFocused = false;
                this.IsSPIDFocused = true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Only a change of PrincipalTIN triggers a lookup; a TIN with no matching partner sets
        /// PrincipalName to an empty string. The sender is cast to NCTSSPID, so only items of that
        /// type may be attached to this handler.
        /// </summary>
        void Item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PrincipalTIN")
            {
                var partner = MasterDataCatalog.Current.PartnerModel.GetPartnerByTIN(((NCTSSPID)sender).PrincipalTIN);
                ((NCTSSPID)sender).PrincipalName = partner == null ? "" : partner.Name;
            }
        }

        /// <summary>
        /// Persists through the model. On failure the list stays as it is and the message is shown.
        /// </summary>
        private void SaveChanges()
        {
            try
            {
                this._model.SaveChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// With no item selected it warns. If the user answers No it cancels. Otherwise the item is
        /// deleted through the model and the list is reloaded.
        /// </summary>
        private void Delete()
        {
            try
            {
                if (CurrentItem == null)
                {
                    MessageBox.Show("Niste izabrali stavku!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                if (MessageBox.Show("Da li sigurni da brišete pojednostavljenje?", "Potvrdi", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    return;

                _model.Delete(CurrentItem);
                // The reload is queued, so it finishes after Delete returns. Its errors are caught
                // inside LoadSimplifactions, not by the catch here.
                LoadData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Runs at Background priority on the UI dispatcher, so callers return before LoadCAIDs
        /// runs.
        /// </summary>
        private void LoadSimplifactions()
        {
            DispatcherHelper.UIDispatcher.BeginInvoke((Action)((() =>
            {
                try
                {
                    _model.LoadCAIDs();
                    foreach (var simp in _model.SPIDs)
                    {
                        // Removing first keeps one handler per item. An item that already has the
                        // handler from an earlier load or from AddNewSP ends with exactly one,
                        // because removal matches the same target and method.
                        simp.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(Item_PropertyChanged);
                        simp.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Item_PropertyChanged);
                    }
                    Simplifications = new ListCollectionView(_model.SPIDs);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            })), System.Windows.Threading.DispatcherPriority.Background);
        }

        private void ProcessTableF2(string codelistKey)
        {
        }
        #endregion

        #region Keyboard Handling

        /// <summary>
        /// Only Escape acts in this handler; it closes without calling SPSelected.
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
                    _uiService.CloseDialogView(ViewID);
                    break;

                case Key.F3:
                    break;
            }
        }

        private void TableKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case Key.F2:

                    // Passes the ID of the field the key press came from.
                    ProcessTableF2(e.SenderFieldID);
                    break;

                case Key.F4:
                    break;

                // F7 adds an entry the same way as AddNewCommand.
                case Key.F7:
                    AddNewSP();
                    break;

                case Key.Escape:
                    _uiService.CloseDialogView(ViewID);
                    break;

                case Key.F3:
                    break;
            }
        }

        private void FilterKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case Key.Enter:
                    ConfirmSelection();
                    break;

                case Key.Escape:
                    _uiService.CloseDialogView(ViewID);
                    break;

            }
        }

        /// <summary>
        /// Only the SPID is passed on; the second argument is always an empty string here. The
        /// dialog closes after the callback. With no current item it only warns.
        /// </summary>
        private void ConfirmSelection()
        {
            if (CurrentItem == null)
            {
                MessageBox.Show("Niste izabrali stavku!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                if (SPSelected != null)
                    SPSelected(CurrentItem.SPID,"");
                _uiService.CloseDialogView(ViewID);
            }
        }

        private void ItemActivated(object item)
        {
            ConfirmSelection();
        }

        /// <summary>
        /// Queued at Loaded priority. The false-then-true toggle raises a change to true each time
        /// the view loads.
        /// </summary>
        private void ViewLoaded()
        {
            DispatcherHelper.UIDispatcher.BeginInvoke((Action)((() =>
            {
                IsFilterFocused = false;
                IsFilterFocused = true;
            })), System.Windows.Threading.DispatcherPriority.Loaded);
        }
        #endregion



        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region IViewEditManagementViewModel Members

        public event EventHandler EndEdit;

        #endregion

        #region IViewIdData Members

        /// <summary>
        /// Identifies this dialog to the UI service in every close call, so it must be set before
        /// the dialog closes itself.
        /// </summary>
        public Guid ViewID
        {
            get;
            set;
        }
        #endregion
    }
}
