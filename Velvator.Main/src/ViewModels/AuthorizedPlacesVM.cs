/*
 * View model for a dialog that lists authorized places, lets the user add, save and delete them,
 * and returns the chosen place's APID to whoever set APlaceSelected. The APModel owns the
 * collection and does the persistence. This class wraps the model's AuthorizedPlaces in a
 * ListCollectionView for the view and rebuilds that view after every load or add. Keystrokes
 * arrive through the three KeyDown commands; Escape closes the dialog through IUIViewService using
 * ViewID, so ViewID must be set before any close is requested.
 */
using System;
using System.Linq;
using System.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using CommonServiceLocator;
using Velvator.Shared;
using Velvator.Model;
using Velvator.MasterData;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace Velvator.ViewModels
{
    public class AuthorizedPlacesVM : WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData
    {
        #region Fields
        /// <summary>
        /// Holds the AuthorizedPlaces collection and does LoadPlaces, AddNew, Delete and
        /// SaveChanges; every data action here goes through it.
        /// </summary>
        private APModel _model;
        private readonly IUIViewService _uiService;
        private bool _isAPFocused;
        private bool _isFilterFocused;

        /// <summary>
        /// Replaced with a new view over the same model collection on each load or add, rather than
        /// refreshed in place.
        /// </summary>
        private ListCollectionView _aPlaces;
        private NCTSAP _currentItem;
        private string _viewTitle = "";

        #endregion
        #region .ctor
        /// <summary>
        /// Commands are created before the model is stored, but none of them can run until the view
        /// binds them, so the order is harmless. The UI service is resolved from the global
        /// ServiceLocator, so one must be registered before construction.
        /// </summary>
        public AuthorizedPlacesVM(APModel model)
        {
            InitializeCommands();
            _model = model;
            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
            ViewTitle = "AUTORIZOVANA MESTA";
        }
        #endregion

        #region Public Props
        /// <summary>
        /// Receives the selected place's APID and an empty string when a selection is confirmed; it
        /// may be left null, in which case confirming only closes the dialog.
        /// </summary>
        public Action<string, string> APlaceSelected { get; set; }

        #endregion

        #region Public Commands
        public RelayCommand AddNewCommand { get; set; }
        public RelayCommand SaveCommand { get; set; }
        public RelayCommand DeleteCommand { get; set; }

        public RelayCommand<object> ItemActivatedCommand { get; set; }
        public RelayCommand<KeyEventArgsConverted> ViewKeyDownCommand { get; set; }
        public RelayCommand<KeyEventArgsConverted> TableKeyDownCommand { get; set; }
        public RelayCommand<KeyEventArgsConverted> FilterKeyDownCommand { get; set; }

        public RelayCommand ViewLoadedCommand { get; set; }

        private void InitializeCommands()
        {
            AddNewCommand = new RelayCommand(AddNewPlace);
            SaveCommand = new RelayCommand(SaveChanges);
            DeleteCommand = new RelayCommand(Delete);

            ViewKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(ViewKeyDown);
            TableKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(TableKeyDown);
            FilterKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(FilterKeyDown);
            ItemActivatedCommand = new RelayCommand<object>(ItemActivated);
            ViewLoadedCommand = new RelayCommand(ViewLoaded);

        }
        #endregion

        #region Bindable Public Props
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
        /// Focus flags are bound to the view; callers set false then true so the bound value always
        /// changes to true, even when it was already true.
        /// </summary>
        public bool IsAPFocused
        {
            get { return _isAPFocused; }
            set
            {
                _isAPFocused = value;
                RaisePropertyChanged("IsAPFocused");
            }
        }

        public bool IsFilterFocused
        {
            get { return _isFilterFocused; }
            set
            {
                _isFilterFocused = value;
                RaisePropertyChanged("IsFilterFocused");
            }
        }

        public ListCollectionView APlaces
        {
            get { return _aPlaces; }
            set
            {
                _aPlaces = value;
                RaisePropertyChanged("APlaces");
            }
        }

        public NCTSAP CurrentItem
        {
            get { return _currentItem; }
            set
            {
                _currentItem = value;
                RaisePropertyChanged("CurrentItem");
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Returns before the data arrives, because the load is queued on the UI dispatcher at
        /// Background priority.
        /// </summary>
        public void LoadData()
        {
            LoadSimplifactions();
        }
        #endregion

        #region Private Methods

        private void AddNewPlace()
        {
            try
            {
                // The model creates the new item and adds it to AuthorizedPlaces; it must get the
                // PrincipalTIN handler here because it missed the one attached during loading.
                NCTSAP ap = _model.AddNew();
                ap.PropertyChanged += new PropertyChangedEventHandler(Item_PropertyChanged);
                // A new view is built so the grid shows the added item; CurrentItem is not moved
                // to it.
                APlaces = new ListCollectionView(_model.AuthorizedPlaces);
                IsAPFocused = false;
                IsAPFocused = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Keeps PrincipalName in step with PrincipalTIN. For example, typing a TIN that the
        /// partner catalog knows fills in that partner's name, and a TIN it does not know sets the
        /// name to an empty string.
        /// </summary>
        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PrincipalTIN")
            {
                PartnerWrapper p = MasterDataCatalog.Current.PartnerModel.GetPartnerByTIN(((NCTSAP)sender).PrincipalTIN);
                ((NCTSAP)sender).PrincipalName = p == null ? "" : p.Name;
            }
        }

        private void SaveChanges()
        {
            try
            {
                _model.SaveChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Needs a selected item and a Yes answer; after the model deletes it, the whole list is
        /// reloaded through LoadData.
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
                if (MessageBox.Show("Da li sigurni da brišete autorizovano mesto?", "Potvrdi", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    return;
                }
                _model.Delete(CurrentItem);
                LoadData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Runs on the UI dispatcher at Background priority, so the window can render before the
        /// places are read from the model.
        /// </summary>
        private void LoadSimplifactions()
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new ThreadStart(() =>
            {
                try
                {
                    _model.LoadPlaces();
                    foreach(NCTSAP item in _model.AuthorizedPlaces)
                    {
                        // Removing before adding keeps each item at exactly one subscription when
                        // the same objects survive a reload. Delegates built from the same
                        // instance method on the same target compare equal, so the removal finds
                        // the earlier handler.
                        item.PropertyChanged -= new PropertyChangedEventHandler(Item_PropertyChanged);
                        item.PropertyChanged += new PropertyChangedEventHandler(Item_PropertyChanged);
                    }
                    APlaces = new ListCollectionView(_model.AuthorizedPlaces);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }), System.Windows.Threading.DispatcherPriority.Background);
        }

        private void ProcessTableF2(string codelistKey)
        {
        }
        #endregion

        #region Private Command Methods

        /// <summary>
        /// At view level, only Escape acts; the other keys listed fall through with no effect.
        /// </summary>
        private void ViewKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case System.Windows.Input.Key.F2:
                    break;
                case System.Windows.Input.Key.F4:
                    break;
                case System.Windows.Input.Key.Escape:
                    _uiService.CloseDialogView(ViewID);
                    break;
                case System.Windows.Input.Key.F3:
                    break;
            }

        }


        /// <summary>
        /// Grid keys: F7 adds a place and F2 passes the sender field's ID on. Escape closes the
        /// dialog here too, so it works whether the grid or the view handles the key.
        /// </summary>
        private void TableKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case System.Windows.Input.Key.F2:
                    ProcessTableF2(e.SenderFieldID);
                    break;
                case System.Windows.Input.Key.F4:
                    break;
                case System.Windows.Input.Key.F7:
                    AddNewPlace();
                    break;
                case System.Windows.Input.Key.Escape:
                    _uiService.CloseDialogView(ViewID);
                    break;
                case System.Windows.Input.Key.F3:
                    break;
            }
        }

        /// <summary>
        /// In the filter box, Enter confirms the current item and Escape closes without a
        /// selection.
        /// </summary>
        private void FilterKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case System.Windows.Input.Key.Return:
                    ConfirmSelection();
                    break;
                case System.Windows.Input.Key.Escape:
                    _uiService.CloseDialogView(ViewID);
                    break;

            }
        }

        /// <summary>
        /// Shared by Enter in the filter and item activation. With no current item it warns and
        /// keeps the dialog open; otherwise it reports the APID and then closes.
        /// </summary>
        private void ConfirmSelection()
        {
            if (this.CurrentItem == null)
            {
                MessageBox.Show("Niste izabrali stavku!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            if (APlaceSelected != null) APlaceSelected(this.CurrentItem.APID, "");
            _uiService.CloseDialogView(ViewID);
        }
        private void ItemActivated(object item)
        {
            ConfirmSelection();
        }




        private void ViewLoaded()
        {
            // Loaded priority defers the focus change until the view has finished loading, so the
            // filter box exists when focus is requested.
            DispatcherHelper.UIDispatcher.BeginInvoke(new ThreadStart(() =>
            {
                IsFilterFocused = false;
                IsFilterFocused = true;
            }), System.Windows.Threading.DispatcherPriority.Loaded);

        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Invoked when this object is being removed from the application
        /// and will be subject to garbage collection.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion // IDisposable Members

        #region IViewEditManagementViewModel Members

        public event EventHandler EndEdit;

        #endregion
        #region IViewIdData Members

        /// <summary>
        /// Identifies this dialog to IUIViewService; every close call passes it.
        /// </summary>
        public System.Guid ViewID { get;set; }

        #endregion
    }
}
