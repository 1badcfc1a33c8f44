/*
 * Backs a modal dialog for picking a customs office from the reference-data catalog, optionally
 * limited to offices whose country is "RS". Pressing Enter in the filter or activating a list item
 * goes through ConfirmSelection. ConfirmSelection requires a current item, passes its code and
 * description to the optional CodeSelected callback, then closes the dialog through IUIViewService
 * by ViewID. Escape closes the dialog without calling back. On load, the filter focus flag is
 * raised once layout has run.
 */
using System;
using System.Linq;
using System.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Velvator.Model;
using Velvator.ReferenceData;
using Velvator.Shared;
using CommonServiceLocator;
using System.Windows.Input;
using Velvator.MasterData;
using System.Windows.Data;

namespace Velvator.ViewModels
{
    public class CustomsOfficeSelectionVM : WorkspaceViewModel, IViewIdData
    {
        /// <summary>
        /// Resolved from the service locator in the constructor, so the locator must be configured
        /// before the dialog is created.
        /// </summary>
        private readonly IUIViewService _uiService;

        #region Properties

        public ListCollectionView CustomsOffices { get; set; }

        /// <summary>
        /// Holds the highlighted office; ConfirmSelection and SetSelectedData both read it, and it
        /// stays null until something sets it.
        /// </summary>
        Model.CustomsOffice _currentItem = null;
        public Model.CustomsOffice CurrentItem
        {
            get { return _currentItem; }
            set
            {
                _currentItem = value;
                RaisePropertyChanged("CurrentItem");
            }
        }

        string _viewTitle = "";
        public string ViewTitle
        {
            get { return _viewTitle; }
            set
            {
                _viewTitle = value; RaisePropertyChanged("ViewTitle");
            }
        }

        string _code = null;
        public string Code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged("Code"); }
        }

        string _name = null;
        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }

        string _postCode = null;
        public string PostCode
        {
            get { return _postCode; }
            set { _postCode = value; RaisePropertyChanged("PostCode"); }
        }

        string _city = null;
        public string City
        {
            get { return _city; }
            set { _city = value; RaisePropertyChanged("City"); }
        }

        string _country = null;
        public string Country
        {
            get { return _country; }
            set { _country = value; RaisePropertyChanged("Country"); }
        }

        string _codeListTitle = null;
        public string CodeListTitle
        {
            get
            {
                return _codeListTitle;
            }
            set
            {
                _codeListTitle = value; RaisePropertyChanged("CodeListTitle");
            }
        }

        /// <summary>
        /// Set to true on load to move focus into the filter box; nothing here sets it back to
        /// false.
        /// </summary>
        bool _isFilterFocused = false;
        public bool IsFilterFocused
        {
            get { return _isFilterFocused; }
            set { _isFilterFocused = value; RaisePropertyChanged("IsFilterFocused"); }
        }

        #endregion

        #region Construction

        public CustomsOfficeSelectionVM(bool isNational)
        {
            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
            InitializeCommands();
            // Fills CustomsOffices during construction, so the view has its list before it binds.
            SetupCodeList(isNational);
        }

        #endregion

        #region Commands

        public RelayCommand<KeyEventArgsConverted> FilterKeyDownCommand { get; set; }
        public RelayCommand<object> ItemActivatedCommand { get; set; }
        public RelayCommand ViewLoadedCommand { get; set; }

        private void InitializeCommands()
        {
            FilterKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(FilterKeyDown);
            ItemActivatedCommand = new RelayCommand<object>(ItemActivated);
            ViewLoadedCommand = new RelayCommand(ViewLoaded);
        }

        #endregion

        #region Setup

        private void SetupCodeList(bool isNational)
        {
            if (isNational)
            {
                // The national list is a snapshot copy made by ToList, so later catalog changes do
                // not show up; the other branch wraps the catalog's collection directly.
                CustomsOffices = new ListCollectionView(
                    ReferenceDataCatalog.Current.CustomsOffices.Where(c => c.Country == "RS").ToList());
            }
            else
            {
                CustomsOffices = new ListCollectionView(ReferenceDataCatalog.Current.CustomsOffices);
            }
            CodeListTitle = "Carinarnice";
        }

        /// <summary>
        /// Copies the current office's fields into the display properties; it needs a non-null
        /// CurrentItem.
        /// </summary>
        private void SetSelectedData()
        {
            Code = CurrentItem.Code;
            Name = CurrentItem.Descr;
            PostCode = CurrentItem.PostCode;
            City = CurrentItem.City;
            Country = CurrentItem.Country;
        }

        #endregion

        #region Logic

        private void ConfirmSelection()
        {
            // Without a selection it warns the user ("Niste izabrali stavku!") and leaves the
            // dialog open.
            if (CurrentItem == null)
            {
                System.Windows.MessageBox.Show("Niste izabrali stavku!", "Upozorenje",
                                        System.Windows.MessageBoxButton.OK,
                                        System.Windows.MessageBoxImage.Exclamation);
                return;
            }

            // The callback runs before the dialog closes, so an exception in the callback leaves
            // the dialog open.
            if (this.CodeSelected != null)
                CodeSelected(this.CurrentItem.Code, this.CurrentItem.Descr);

            _uiService.CloseDialogView(this.ViewID);
        }

        private void FilterKeyDown(KeyEventArgsConverted e)
        {
            // Keys other than Enter and Escape are ignored here and reach the filter box normally.
            switch (e.Key)
            {
                case Key.Enter:
                    {
                        this.ConfirmSelection();
                    }
                    break;
                case Key.Escape:
                    {
                        _uiService.CloseDialogView(this.ViewID);
                    }
                    break;
            }
        }

        private void ItemActivated(object item)
        {
            // The activated item argument is ignored; the selection always comes from CurrentItem.
            this.ConfirmSelection();
        }

        private void ViewLoaded()
        {
            // Loaded priority defers the focus change until the view has finished loading, so the
            // focus binding has a control to act on.
            DispatcherHelper.UIDispatcher.BeginInvoke(new ThreadStart(delegate
            {
                IsFilterFocused = true;
            }), System.Windows.Threading.DispatcherPriority.Loaded);
        }

        #endregion

        #region Events
        
        /// <summary>
        /// A plain Action property, not an event: assigning it replaces any earlier handler, and it
        /// may stay null.
        /// </summary>
        public Action<string, string> CodeSelected { get; set; }

        #endregion

        #region IViewData
        
        /// <summary>
        /// Identifies this dialog to IUIViewService.CloseDialogView, so the opener must assign it
        /// for the close calls to hit this view.
        /// </summary>
        public Guid ViewID { get; set; }

        #endregion
    }
}
