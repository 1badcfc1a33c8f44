/*
 * Backs a dialog for picking a partner from a list. On construction it resolves the UI service,
 * creates its commands and loads the partner list from MasterDataCatalog. Pressing Enter in the
 * filter, or activating an item, leads to ConfirmSelection. That method requires a CurrentItem,
 * shows its fields, passes a PartnerWrapper to the PartnerSelected callback and closes the dialog
 * by ViewID. Escape closes the dialog without a selection. ViewLoaded moves focus into the filter.
 */
#region

using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Velvator.MasterData;
using Velvator.Model;
using Velvator.Shared;
using CommonServiceLocator;
using System.Windows.Input;

#endregion

namespace Velvator.ViewModels
{
    public class PartnerSelectionVM : WorkspaceViewModel, IViewIdData
    {
        /// <summary>
        /// Resolved once from the service locator; it closes the dialog that ViewID identifies.
        /// </summary>
        private readonly IUIViewService _uiService;
        /// <summary>
        /// Set through binding, separately from Partners.CurrentItem; ConfirmSelection reads only
        /// this field.
        /// </summary>
        private Partner _currentItem;
        private string _code;
        private string _name;
        private string _address;
        private string _postCode;
        private string _city;
        private string _country;
        private string _codeListTitle;
        private bool _isFilterFocused;

        private ListCollectionView _partners;
        private string _viewTitle = "";

        public PartnerSelectionVM()
        {
            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
            InitializeCommands();
            SetupCodeList();
        }

        public ListCollectionView Partners
        {
            get => _partners;
            // Raises no change notification; it is assigned once in the constructor, before any
            // view binds.
            set => _partners = value;
        }

        public RelayCommand AddNewPartner { get; set; }

        public RelayCommand EditPartner { get; set; }

        public RelayCommand<KeyEventArgsConverted> FilterKeyDownCommand { get; set; }

        public RelayCommand<object> ItemActivatedCommand { get; set; }

        public RelayCommand ViewLoadedCommand { get; set; }

        public Partner CurrentItem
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

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public string Address
        {
            get { return _address; }
            set
            {
                _address = value;
                RaisePropertyChanged("Address");
            }
        }

        public string PostCode
        {
            get { return _postCode; }
            set
            {
                _postCode = value;
                RaisePropertyChanged("PostCode");
            }
        }

        public string City
        {
            get { return _city; }
            set
            {
                _city = value;
                RaisePropertyChanged("City");
            }
        }

        public string Country
        {
            get { return _country; }
            set
            {
                _country = value;
                RaisePropertyChanged("Country");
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
        /// Set by whoever opens the dialog and called once for each confirmed selection. It may be
        /// left null.
        /// </summary>
        public Action<PartnerWrapper> PartnerSelected { get; set; }

        private void InitializeCommands()
        {
            FilterKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(FilterKeyDown);
            ItemActivatedCommand = new RelayCommand<object>(ItemActivated);
            ViewLoadedCommand = new RelayCommand(ViewLoaded);
        }

        private void SetupCodeList()
        {
            Partners = MasterDataCatalog.Current.PartnerModel.GetPartners();
            CodeListTitle = "Partneri";
        }

        private void SetSelectedData()
        {
            // Code shows the partner's TIN. The method needs a non-null CurrentItem, which
            // ConfirmSelection checks first.
            Code = CurrentItem.TIN;
            Name = CurrentItem.Name;
            Address = CurrentItem.Address;
            PostCode = CurrentItem.PostCode;
            City = CurrentItem.City;
            Country = CurrentItem.Country;
        }

        private void ConfirmSelection()
        {
            if (CurrentItem == null)
            {
                MessageBox.Show("Niste izabrali stavku!", "Upozorenje", MessageBoxButton.OK,
                    MessageBoxImage.Exclamation);
                return;
            }

            SetSelectedData();

            // The caller receives a PartnerWrapper holding the same field values, not the Partner
            // entity itself.
            var partner =
                               new PartnerWrapper
                               {
                                   Name = CurrentItem.Name,
                                   Address = CurrentItem.Address,
                                   City = CurrentItem.City,
                                   PostCode = CurrentItem.PostCode,
                                   Country = CurrentItem.Country,
                                   TIN = CurrentItem.TIN
                               };

            if (PartnerSelected != null)
                                   PartnerSelected(partner);

            // The dialog closes even when no callback is set.
            _uiService.CloseDialogView(ViewID);
        }

        private void FilterKeyDown(KeyEventArgsConverted e)
        {
            // Only Return and Escape are handled; every other key falls through with no effect.
            switch (e.Key)
            {
                case Key.Return:
                    ConfirmSelection();
                    break;
                case Key.Escape:
                    _uiService.CloseDialogView(ViewID);
                    break;
            }
        }

        private void ItemActivated(object item)
        {
            // The activated item argument is ignored; the selection comes from CurrentItem.
            ConfirmSelection();
        }

        private void ViewLoaded()
        {
            // Setting the value to false and then true gives two real value changes, so a binding
            // that focuses the filter on true reacts even when the value was already true. Running
            // at Loaded priority lets the view finish loading first.
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                       {
                           IsFilterFocused = false;
                           IsFilterFocused = true;
                       }), DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Passed to CloseDialogView to close this particular dialog.
        /// </summary>
        public Guid ViewID { get; set; }
    }
}
