/*
 * View model for a dialog in which the user picks one entry from
 * MasterDataCatalog.Current.CarinskaTarifa, shown through a ListCollectionView. Pressing Enter in
 * the filter box and activating an item both run ConfirmSelection. It checks CurrentItem, passes a
 * shortened TB code and the item's Naimenovanje to the CodeSelected callback, and closes the
 * dialog through IUIViewService by ViewID. Escape closes the dialog without calling the callback.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Velvator.MasterData;
using Velvator.Model;
using Velvator.Shared;
using CommonServiceLocator;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace Velvator.ViewModels
{
    public class CustomsTariffVM : WorkspaceViewModel, IViewIdData
    {
        /// <summary>
        /// Taken from the service locator in the constructor and used only to close this dialog by
        /// its ViewID.
        /// </summary>
        readonly IUIViewService _uiService;

        Guid _viewID;
        vCarinskaTarifa _currentItem;
        ListCollectionView _customsTariff;

        #region Commands
        RelayCommand<KeyEventArgsConverted> _filterKeyDownCommand;
        RelayCommand<object> _itemActivatedCommand;
        RelayCommand _viewLoadedCommand;
        #endregion

        #region Private Data
        string _code;
        string _descr;
        string _codeListTitle;
        bool _isFilterFocused;
        string _viewTitle = "";
        #endregion

        #region Constructor
        public CustomsTariffVM()
        {
            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();

            InitializeCommands();

            ViewTitle = "CARINSKA TARIFA";
            // The CustomsTariff setter raises no change notification, so replacing the view later
            // would not reach a view already bound to it.
            CustomsTariff = new ListCollectionView(MasterDataCatalog.Current.CarinskaTarifa);
        }
        #endregion

        #region Properties
        public RelayCommand<KeyEventArgsConverted> FilterKeyDownCommand
        {
            get { return _filterKeyDownCommand; }
            set { _filterKeyDownCommand = value; }
        }

        public RelayCommand<object> ItemActivatedCommand
        {
            get { return _itemActivatedCommand; }
            set { _itemActivatedCommand = value; }
        }

        public RelayCommand ViewLoadedCommand
        {
            get { return _viewLoadedCommand; }
            set { _viewLoadedCommand = value; }
        }

        public ListCollectionView CustomsTariff
        {
            get { return _customsTariff; }
            set { _customsTariff = value; }
        }

        public vCarinskaTarifa CurrentItem
        {
            get { return _currentItem; }
            set
            {
                _currentItem = value;
                RaisePropertyChanged("CurrentItem");
            }
        }

        public string Code
        {
            get { return _code; }
            set
            {
                _code = value;
                RaisePropertyChanged("Code");
            }
        }

        public string Descr
        {
            get { return _descr; }
            set
            {
                _descr = value;
                RaisePropertyChanged("Descr");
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

        public string CodeListTitle
        {
            get { return _codeListTitle; }
            set
            {
                _codeListTitle = value;
                RaisePropertyChanged("CodeListTitle");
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

        /// <summary>
        /// Receives the code, shortened to at most 8 characters, and the item's Naimenovanje; if it
        /// is left null, confirming only closes the dialog.
        /// </summary>
        public Action<string, string> CodeSelected { get; set; }
        #endregion

        void InitializeCommands()
        {
            FilterKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(FilterKeyDown);
            ItemActivatedCommand = new RelayCommand<object>(ItemActivated);
            ViewLoadedCommand = new RelayCommand(ViewLoaded);
        }

        void ConfirmSelection()
        {
            if (CurrentItem == null)
            {
                MessageBox.Show("Niste izabrali stavku!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Items whose Naimenovanje ends with a colon are refused with a warning, so only other
            // rows can be confirmed.
            if (CurrentItem.Naimenovanje.EndsWith(":"))
            {
                MessageBox.Show("Morate izabrati tarifnu oznaku!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Keeps at most the first 8 characters of TB: a 10-character TB such as 0123456789
            // gives 01234567, and a 6-character one passes through unchanged.
            var code = CurrentItem.TB.Length > 8 ? CurrentItem.TB.Substring(0, 8) : CurrentItem.TB;

            if (CodeSelected != null)
                CodeSelected(code, CurrentItem.Naimenovanje);

            // The dialog closes only after the callback returns, so the callback runs while the
            // dialog is still open.
            _uiService.CloseDialogView(ViewID);
        }

        void FilterKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case Key.Enter:
                    ConfirmSelection();
                    break;
                case Key.Escape:
                    {
                        _uiService.CloseDialogView(ViewID);
                        break;
                    }
            }
        }

        /// <summary>
        /// The activated item argument is not used; the confirmation works on CurrentItem instead.
        /// </summary>
        void ItemActivated(object item)
        {
            ConfirmSelection();
        }

        void ViewLoaded()
        {
            // The flag is set through the UI dispatcher at Loaded priority, so work already queued
            // at higher priority, such as layout and data binding, is processed first.
            DispatcherHelper.UIDispatcher.BeginInvoke(new System.Threading.ThreadStart(() =>
            {
                IsFilterFocused = true;
            }), DispatcherPriority.Loaded);
        }

        #region UI Service Metadata

        /// <summary>
        /// Passed to CloseDialogView on both close paths, so it must be assigned before the user
        /// can confirm or press Escape.
        /// </summary>
        public Guid ViewID
        {
            get { return _viewID; }
            set { _viewID = value; }
        }
        #endregion
    }
}
