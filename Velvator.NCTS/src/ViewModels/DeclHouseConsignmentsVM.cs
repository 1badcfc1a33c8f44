/*
 * Shows a declaration's house consignments and the consignment items of the selected one as WPF
 * collection views, and lets the user add, delete, reorder, price and print those items. The
 * constructor wraps the house consignments in a view whose current-item change swaps in a new item
 * view. Each time the item view is replaced, its items are subscribed, so a currency change copies
 * the matching exchange rate from the master-data rate list. In the item table, F2 opens a
 * code-list dialog and F3 a calculator, and each result is written into the current item.
 * Calculate totals debt, mass and value across every house consignment and then runs Save, which
 * raises EndEdit before the repository saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;

using CommonServiceLocator;

using Velvator.Model;
using Velvator.Shared;
using Velvator.Data;
using Velvator.Printing;
using Velvator.MasterData;

namespace Velvator.ViewModels
{
    /// <summary>
    /// Edit view model for one declaration; the caller supplies the declaration and repository, and
    /// the services are resolved from the service locator.
    /// </summary>
    public class DeclHouseConsignmentsVM : WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData
    {
        #region Fields

        /// <summary>
        /// Used for deleting stored items and for Save; it is the same repository instance passed
        /// in by the caller.
        /// </summary>
        private DeclarationRepository _repository;

        private readonly IUIViewService _uiService;
        private readonly ICalculatorService _calculatorService;

        private bool _isItemsFocused;

        /// <summary>
        /// The selected house consignment; add, delete, print and the item view all read its
        /// DeclConsignmentItems directly through this field.
        /// </summary>
        private DeclHouseConsignment _houseConsignment;
        private ListCollectionView _houseConsignments;
        private DeclHouseConsignment _currentHCItem;

        /// <summary>
        /// Replaced wholesale after every add, delete and move rather than refreshed, so its
        /// current position resets each time.
        /// </summary>
        private ListCollectionView _consignmentItems;
        private DeclConsignmentItem _currentItem;

        /// <summary>
        /// Only Calculate writes this, with the same total it stores on the declaration.
        /// </summary>
        private int? _estCustDebt;
        decimal totalGrossMass;

        private string _viewTitle = "";
        #endregion

        #region Data properties
        #endregion

        #region Constructors

        /// <summary>
        /// Commands are built first; their CanExecute lambdas read Declaration only when queried,
        /// so assigning it later in the constructor is enough.
        /// </summary>
        public DeclHouseConsignmentsVM(Declaration declaration, DeclarationRepository repository)
        {
            InitializeCommands();

            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
            _calculatorService = ServiceLocator.Current.GetInstance<ICalculatorService>();

            ViewTitle = "POJEDINAČNE POŠILJKE";

            _repository = repository;
            Declaration = declaration;

            // The HouseConsignments setter subscribes the house consignments present now; ones
            // added to the collection later are not subscribed by this class.
            HouseConsignments = new ListCollectionView(declaration.DeclHouseConsignments);
            HouseConsignments.CurrentChanged += (s, e) =>
            {
                // The current item must be a house consignment, because the DeclHouseConsignment
                // setter reads its item list and would throw on null.
                DeclHouseConsignment = HouseConsignments.CurrentItem as DeclHouseConsignment;
                ConsignmentItems = new ListCollectionView(DeclHouseConsignment.DeclConsignmentItems);
            };
        }
        #endregion

        public Action<string, string> Confirmed { get; set; }
        /// <summary>
        /// Raised after a delete has been saved and the item view rebuilt.
        /// </summary>
        public Action ItemDeleted { get; set; }
        /// <summary>
        /// Raised after an add and after each swap of goods item numbers by MoveUp or MoveDown.
        /// </summary>
        public Action ItemReordered { get; set; }

        #region Commands

        public RelayCommand AddNewHCCommand { get; set; }
        public RelayCommand DeleteHCCommand { get; set; }
        public RelayCommand SaveCommand { get; set; }
        public RelayCommand CalculateCommand { get; set; }
        public RelayCommand PrintCommand { get; set; }
        public RelayCommand MoveUpCommand { get; set; }
        public RelayCommand MoveDownCommand { get; set; }
        public RelayCommand<object> ItemActivatedCommand { get; set; }

        public RelayCommand<KeyEventArgsConverted> ViewPreviewKeyDownCommand { get; set; }
        public RelayCommand<KeyEventArgsConverted> TableKeyDownCommand { get; set; }
        public RelayCommand<KeyEventArgsConverted> FilterKeyDownCommand { get; set; }

        public RelayCommand ViewLoadedCommand { get; set; }

        private void InitializeCommands()
        {
            AddNewHCCommand = new RelayCommand(AddNewConsignmentItem, () => CanAddNewItem, false);
            DeleteHCCommand = new RelayCommand(DeleteItem, () => CanDeleteItem, false);
            SaveCommand = new RelayCommand(Save, false);
            CalculateCommand = new RelayCommand(Calculate, false);
            PrintCommand = new RelayCommand(Print, false);

            // Reordering is gated by the same status rule as adding, so items cannot be moved on a
            // declaration that cannot take new items.
            MoveDownCommand = new RelayCommand(MoveDown, () => CanAddNewItem, false);
            MoveUpCommand = new RelayCommand(MoveUp, () => CanAddNewItem, false);

            ViewPreviewKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(ViewPreviewKeyDown);
            TableKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(TableKeyDown);
            FilterKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(FilterKeyDown);
            ItemActivatedCommand = new RelayCommand<object>(ItemActivated);

            ViewLoadedCommand = new RelayCommand(ViewLoaded);
        }
        #endregion

        #region Workspace properties

        public string ViewTitle
        {
            get { return _viewTitle; }
            set
            {
                _viewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        public bool IsItemsFocused
        {
            get
            {
                return _isItemsFocused;
            }
            set
            {
                _isItemsFocused = value;
                RaisePropertyChanged("IsItemsFocused");
            }
        }

        /// <summary>
        /// This property returns true if the declaration's status allows adding new items.
        /// </summary>
        public Boolean CanAddNewItem
        {
            // True for exactly three status codes; CanDeleteItem checks the same set, so add,
            // delete and reorder are enabled or disabled together.
            get { return Declaration.StatusID == "000" || Declaration.StatusID == "906" || Declaration.StatusID == "013"; }
        }

        /// <summary>
        /// This property returns true if the declaration's status allows deleting items.
        /// </summary>
        public Boolean CanDeleteItem
        {
            get { return Declaration.StatusID == "000" || Declaration.StatusID == "906" || Declaration.StatusID == "013"; }
        }

        #endregion

        #region Data properties

        /// <summary>
        /// Setting this always builds a new item view over the new house consignment's items, which
        /// also subscribes those items for currency tracking.
        /// </summary>
        public DeclHouseConsignment DeclHouseConsignment
        {
            get { return _houseConsignment; }
            set
            {
                _houseConsignment = value;
                ConsignmentItems = new ListCollectionView(_houseConsignment.DeclConsignmentItems);
                RaisePropertyChanged("DeclHouseConsignment");
            }
        }
        public Declaration Declaration { get; }

        public ListCollectionView HouseConsignments
        {
            get { return _houseConsignments; }
            set
            {
                _houseConsignments = value;
                SetHCsTracking();
                RaisePropertyChanged("HouseConsignments");
            }
        }

        public DeclHouseConsignment CurrentHCItem
        {
            get { return _currentHCItem; }
            set
            {
                _currentHCItem = value;
                RaisePropertyChanged("CurrentHCItem");
            }
        }

        /// <summary>
        /// Every assignment subscribes each item of the new view to Item_PropertyChanged before
        /// bindings are notified.
        /// </summary>
        public ListCollectionView ConsignmentItems
        {
            get { return _consignmentItems; }
            set
            {
                _consignmentItems = value;
                SetItemsTracking();
                RaisePropertyChanged("ConsignmentItems");
            }
        }

        public DeclConsignmentItem CurrentItem
        {
            get { return _currentItem; }
            set
            {
                _currentItem = value;
                RaisePropertyChanged("CurrentItem");
            }
        }
       
        public int? EstCustDebt
        {
            get { return _estCustDebt; }
            set
            {
                _estCustDebt = value;
                RaisePropertyChanged("EstCustDebt");
            }
        }

        public decimal TotalGrossMass
        {
            get { return totalGrossMass; }
            set
            {
                totalGrossMass = value;
                RaisePropertyChanged("TotalGrossMass");
            }
        }
        #endregion

        /// <summary>
        /// Starts on the current house consignment of the list, so its items are shown.
        /// </summary>
        public void LoadData()
        {
            // Expects the house consignment view to have a current item; with none, the setter's
            // read of the item list throws.
            DeclHouseConsignment = HouseConsignments.CurrentItem as DeclHouseConsignment;
        }

        #region HCs tracking
        private void SetHCsTracking()
        {
            // Each element is cast with as, so a non-house-consignment entry would end in a
            // NullReferenceException.
            foreach (var c in HouseConsignments)
            {
                (c as DeclHouseConsignment).PropertyChanged += HC_PropertyChanged;
            }
        }

        private void ClearHCsTracking()
        {
            foreach (var c in HouseConsignments)
            {
                (c as DeclHouseConsignment).PropertyChanged -= HC_PropertyChanged;
            }
        }

        private void HC_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
        #endregion

        #region Items tracking
        private void SetItemsTracking()
        {
            // The double cast reaches PropertyChanged through the StateTrackingEntity base type.
            foreach (var c in ConsignmentItems)
            {
                ((c as DeclConsignmentItem) as StateTrackingEntity).PropertyChanged += Item_PropertyChanged;
            }
        }

        private void ClearItemsTracking()
        {
            foreach (var c in ConsignmentItems)
            {
                ((c as DeclConsignmentItem) as StateTrackingEntity).PropertyChanged -= Item_PropertyChanged;
            }
        }
        #endregion

        #region Item Processing

        /// <summary>
        /// Numbers a new item two ways: GoodsItemNo within its house consignment and
        /// DeclGoodsItemNo across the whole declaration.
        /// </summary>
        private void AddNewConsignmentItem()
        {
            try
            {
                // Counts the items of every house consignment with a lower sequence number. For
                // example, if earlier consignments hold 3 and 2 items and the current one holds 4,
                // the sum is 5 and the new item gets DeclGoodsItemNo 10 and GoodsItemNo 5.
                int previousPackages = Declaration.DeclHouseConsignments.Where(c => c.SequenceNumber < DeclHouseConsignment.SequenceNumber).Select(c => c.DeclConsignmentItems.Count).DefaultIfEmpty(0).Sum();
                int declGoodsItemNo = previousPackages + DeclHouseConsignment.DeclConsignmentItems.Count + 1;
                DeclConsignmentItem item = new DeclConsignmentItem
                {
                    GoodsItemNo = DeclHouseConsignment.DeclConsignmentItems.Count +1,
                    DeclGoodsItemNo = declGoodsItemNo,
                    DeclarationType = "",
                    CountryOfDispatch = "",
                    CountryOfDestination = "",
                    RefNoUCR = "",
                    ItemPriceEUR = 0,
                    ConsigneeID = "",
                    ConsigneeName = "",
                    ConsigneeStreet = "",
                    ConsigneePostCode = "",
                    ConsigneeCity = "",
                    ConsigneeCountry = "",
                    DescriptionOfGoods = "",
                    CusCode = "",
                    HSCode = "",
                    CNCode = "",
                    NatCode1 = "",
                    NatCode2 = "",
                    MsrUnit = "",
                    MethodOfPayment = "",
                    DID = _houseConsignment.DID
                };

                // The view is rebuilt after the add so that the new item is included and
                // subscribed for currency tracking.
                _houseConsignment.DeclConsignmentItems.Add(item);
                ConsignmentItems = new ListCollectionView(_houseConsignment.DeclConsignmentItems);
                // Toggling false then true forces a real value change on the bound target even
                // when the flag was already true, so focus logic reacting to true runs again.
                IsItemsFocused = false;
                IsItemsFocused = true;
                ItemReordered?.Invoke();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Removes the current item after a Yes/No confirmation, then saves and rebuilds the view;
        /// the goods item numbers of the remaining items are not renumbered here.
        /// </summary>
        private void DeleteItem()
        {
            try
            {
                // Nothing selected ends the method silently.
                if (CurrentItem == null)
                {
                    return;
                }
                
                if (CurrentItem == null)
                {
                    MessageBox.Show("Niste označili naimenovanje za brisanje!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // Only an explicit No cancels; any other result goes on to delete.
                if (MessageBox.Show("Da li ste sigurni da želite da obrišete " + CurrentItem.GoodsItemNo.ToString() + ". naimenovanje?", "Potvrdi", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    return;
                }

                // Items whose CIID is 0 skip the repository delete and are only removed from the
                // in-memory collection.
                if (CurrentItem.CIID != 0)
                    _repository.DeleteConsignmentItem(Declaration.DID, _houseConsignment.DHCID, CurrentItem.CIID);
                _houseConsignment.DeclConsignmentItems.Remove(CurrentItem);
                // Executing the command calls Save, which raises EndEdit and then calls the
                // repository's Save.
                SaveCommand.Execute(null);
                ConsignmentItems = new ListCollectionView(_houseConsignment.DeclConsignmentItems);

                ItemDeleted?.Invoke();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Only a Currency change acts: the first rate whose Valuta equals the new currency
        /// supplies ExchangeRate, and a currency with no rate leaves the old ExchangeRate in place.
        /// </summary>
        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Currency")
            {
                KursnaListaOdnos rate = MasterDataCatalog.Current.KursnaLista.KursnaListaOdnosi.FirstOrDefault(r => r.Valuta == ((DeclConsignmentItem)sender).Currency);
                if (rate != null)
                {
                    ((DeclConsignmentItem)sender).ExchangeRate = rate.Kurs;
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The key has the form codeList#table#column; missing parts become empty strings, so
        /// "CountryCodes#Countries" gives an empty column ID.
        /// </summary>
        private void ProcessTableF2(string codelistKey)
        {
            string[] parts = codelistKey.Split('#');
            // Split always returns at least one element, so parts[0] exists even when the key has
            // no '#'; a null key throws before this line.
            string codeListID = (parts.Count() > 0) ? parts[0] : "";
            string tableID = (parts.Count() > 1) ? parts[1] : "";
            string columnID = (parts.Count() > 2) ? parts[2] : "";

            ShowTableCodeList(codeListID, tableID, columnID);
        }

        /// <summary>
        /// Splits the key the same way as ProcessTableF2, but only the code-list ID (as a non-empty
        /// check) and the column ID decide what the calculator result sets.
        /// </summary>
        private void ProcessTableF3(string codelistKey)
        {
            string[] parts = codelistKey.Split('#');
            string codeListID = (parts.Count() > 0) ? parts[0] : "";
            string tableID = (parts.Count() > 1) ? parts[1] : "";
            string columnID = (parts.Count() > 2) ? parts[2] : "";

            ShowCalculator(codeListID, tableID, columnID);
        }
        
        /// <summary>
        /// The selection callback runs when a code is chosen and writes into whatever item is
        /// current at that moment, not necessarily the one that was focused when F2 was pressed.
        /// </summary>
        private void ShowTableCodeList(string codeListID, string tableID, string columnID)
        {
            try
            {
                if (string.IsNullOrEmpty(codeListID)) return;

                CodeListSelectionVM codeSelectionVM = new CodeListSelectionVM();
                codeSelectionVM.SetupCodeList(codeListID);
                codeSelectionVM.CodeSelected = (c, d) =>
                {
                    
                    // Only the "Countries" table is handled, and SetCountryDispatch also requires
                    // the code list to be "CountryCodes"; any other combination ignores the
                    // selection.
                    switch (tableID)
                    {
                        case "Countries":
                            SetCountryDispatch(codeListID, c);
                            break;
                        default:
                            break;
                    }
                };

                // Opening the dialog with this view's ViewID lets the UI service place the
                // code-list dialog under this view.
                _uiService.ShowDialogView<CodeListSelectionVM>("CodeListView", codeSelectionVM, ViewPosition.Center, ViewLayout.None, ViewID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Returns without opening anything when the key has no code-list part, even though the
        /// result is routed by the column part.
        /// </summary>
        private void ShowCalculator(string codeListID, string tableID, string columnID)
        {
            if (string.IsNullOrEmpty(codeListID)) return;

            _calculatorService.ShowCalculator((result) =>
            {
                // The try sits inside the callback because the callback runs when the calculator
                // returns a result, outside any handler in this method; unknown columns are
                // ignored.
                try
                {
                    switch (columnID)
                    {
                        case "GrossMass":
                            SetGrossMass(result);
                            break;
                        case "PriceCurrency":
                            SetPriceCurrency(result);
                            break;
                        case "Excise":
                            SetExcise(result);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            });
        }

        #endregion

        #region Table Item Setters

        /// <summary>
        /// This setter and the two that follow write only into the item view's current item; with
        /// no current item they do nothing.
        /// </summary>
        private void SetGrossMass(decimal value)
        {
            DeclConsignmentItem item = ConsignmentItems.CurrentItem as DeclConsignmentItem;
            if (item != null)
            {
                item.GrossMass = value;
            }
        }

        private void SetPriceCurrency(decimal value)
        {
            DeclConsignmentItem item = ConsignmentItems.CurrentItem as DeclConsignmentItem;
            if (item != null)
            {
                item.PriceCurrency = value;
            }
        }

        private void SetExcise(decimal value)
        {
            DeclConsignmentItem item = ConsignmentItems.CurrentItem as DeclConsignmentItem;
            if (item != null)
            {
                item.Excise = value;
            }
        }

        #endregion

        #region Message Processing

        private void SetCountryDispatch(string codeListType, string code)
        {
            DeclConsignmentItem item = ConsignmentItems.CurrentItem as DeclConsignmentItem;
            if (item != null && codeListType == "CountryCodes")
            {
                item.CountryOfDispatch = code;
            }
        }

        /// <summary>
        /// At view level only Escape acts, closing this dialog by its ViewID; the function-key
        /// cases are handled in the table handler instead.
        /// </summary>
        private void ViewPreviewKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case Key.F2:
                    break;
                case Key.F3:
                    break;
                case Key.F4:
                    break;
                case Key.Escape:
                    _uiService.CloseDialogView(ViewID);
                    break;
            }
        }

        private void TableKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case Key.F2:
                    // SenderFieldID carries the codeList#table#column key of the cell that had
                    // focus.
                    ProcessTableF2(e.SenderFieldID);
                    break;
                case Key.F3:
                    ProcessTableF3(e.SenderFieldID);
                    break;
                case Key.F4:
                    break;
                // F7 in the table adds an item under the same status rule as the add command.
                case Key.F7:
                    if (CanAddNewItem)
                        AddNewConsignmentItem();
                    break;
                case Key.Escape:
                    _uiService.CloseDialogView(ViewID);
                    break;
                case Key.F5:
                    break;
                case Key.F6:
                    break;
            }
        }

        private void FilterKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case Key.Return:
                    break;
                case Key.Escape:
                    _uiService.CloseDialogView(ViewID);
                    break;
            }
        }
        #endregion

        #region Commands Implementation

        /// <summary>
        /// Per item, customs value = PriceCurrency × ExchangeRate rounded to a whole number, duty =
        /// value × DutyFee / 100, and debt adds duty + (value + duty) × VAT / 100 + Excise.
        /// </summary>
        private void Calculate()
        {
            int nominalCoef = 100;
            int UKDug = 0;
            long vrijCarDug;
            int carina;
            foreach(DeclHouseConsignment hc in Declaration.DeclHouseConsignments)
            {
                foreach(DeclConsignmentItem item in hc.DeclConsignmentItems)
                {
                    // Convert.ToInt64 on a decimal rounds half to even, so 200.5 becomes 200 and
                    // 201.5 becomes 202.
                    vrijCarDug = Convert.ToInt64(item.PriceCurrency * item.ExchangeRate);
                    // On TIR declarations the entered ItemPriceEUR is kept; the computed value is
                    // still used for the duty and VAT.
                    if (!Declaration.DeclarationType.Contains("TIR"))
                    {
                        item.ItemPriceEUR = vrijCarDug;
                    }

                    carina = Convert.ToInt32((vrijCarDug) * (item.DutyFee / nominalCoef));
                    // Each part is rounded to an int separately before it is added, so the total
                    // can differ by a few units from rounding the exact sum once.
                    UKDug += carina + Convert.ToInt32((vrijCarDug+carina) * (item.VAT / nominalCoef)) + Convert.ToInt32(item.Excise);
                }
            }
            EstCustDebt = UKDug;
            // Sum over nullable decimals skips nulls and returns 0 for no items, so .Value does
            // not throw here. The gross mass and value totals, like the debt, cover the items of
            // every house consignment.
            TotalGrossMass = Declaration.ConsignmentItems.Sum(i => i.GrossMass).Value;
            Declaration.TotalGrossMass = Declaration.ConsignmentItems.Sum(i => i.GrossMass).Value;
            Declaration.TotalValueOfGoods = Declaration.ConsignmentItems.Sum(i => i.ItemPriceEUR).Value;
            // The view and the declaration receive the same debt, so EstCustDebt on both agree
            // after each calculation.
            Declaration.EstCustDebt = UKDug;

            if (Declaration.DeclGuarantees.Count > 0)
            {
                // Only the first reference of the first guarantee gets the amount; other
                // guarantees and references are left unchanged.
                DeclGuaranteeReference gr = Declaration.DeclGuarantees.FirstOrDefault().DeclGuaranteeReferences.FirstOrDefault();
                if (gr != null)
                {
                    gr.AmountCovered = UKDug;
                }
            }

            // Saving at the end stores the recalculated item prices, totals and guarantee amount
            // together.
            SaveCommand.Execute(null);
        }

        private void Save()
        {
            try
            {
                // EndEdit subscribers run before the repository save, within the same try block as
                // the save.
                if (EndEdit != null)
                    EndEdit(this, EventArgs.Empty);
                _repository.Save();
            }
            catch (Exception ex)
            {
                // Shows the message from GetInnerExceptionMessage rather than the top-level
                // message.
                MessageBox.Show(ex.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Print()
        {
            try
            {
                PrintVM _printVM = new PrintVM();

                PrintData printData = new PrintData();
                // Only the selected house consignment's items are printed, not every item of the
                // declaration.
                printData.DataSources.Add("consignmentItems", _houseConsignment.DeclConsignmentItems.ToList());

                string title = "Obračun carinskog duga: MRN ";
                title += string.IsNullOrEmpty(Declaration.MRN) ? "--" : Declaration.MRN;
                
                printData.Parameters.Add(new KeyValuePair<string, string>("ReportTitle", title));
                printData.ReportName = "DeclarationCosts";
                // The file name falls back to the LRN while the declaration has no MRN, while the
                // title uses "--" in that case.
                printData.ReportFileName = "CarinskiDug." + (string.IsNullOrEmpty(Declaration.MRN) ? Declaration.LRN : Declaration.MRN);

                _printVM.PrintData = printData;

                _uiService.ShowDialogView<PrintVM>("PrintView", _printVM, ViewPosition.Center, ViewLayout.Fixed, ViewID);
            }
            catch (Exception ex)
            {
                string msg = ex.GetInnerExceptionMessage();
                MessageBox.Show(msg, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Swaps goods item numbers with the previous item in the view; it does not move the items
        /// within the collection itself.
        /// </summary>
        private void MoveUp()
        {
            try
            {
                if (ConsignmentItems.CurrentItem == null) return;
                // The first position has nothing above it, so the method returns.
                if (ConsignmentItems.CurrentPosition == 0) return;

                DeclConsignmentItem sItem = ConsignmentItems.CurrentItem as DeclConsignmentItem;
                DeclConsignmentItem dItem = ConsignmentItems.GetItemAt(ConsignmentItems.CurrentPosition - 1) as DeclConsignmentItem;

                int seq = sItem.GoodsItemNo;
                sItem.GoodsItemNo = dItem.GoodsItemNo;
                dItem.GoodsItemNo = seq;

                ItemReordered?.Invoke();

                ConsignmentItems = new ListCollectionView(_houseConsignment.DeclConsignmentItems);
                // Positioning assumes numbers match positions (GoodsItemNo = position + 1): an
                // item numbered 3 at position 2 takes number 2, seq is 3, and the cursor moves to
                // position 1.
                ConsignmentItems.MoveCurrentToPosition(seq - 2);
            }
            catch (Exception)
            {
            }
        }

        private void MoveDown()
        {
            try
            {
                if (ConsignmentItems.CurrentItem == null) return;
                // The last position has nothing below it, so the method returns.
                if (ConsignmentItems.CurrentPosition == ConsignmentItems.Count-1) return;

                DeclConsignmentItem sItem = ConsignmentItems.CurrentItem as DeclConsignmentItem;
                DeclConsignmentItem dItem = ConsignmentItems.GetItemAt(ConsignmentItems.CurrentPosition + 1) as DeclConsignmentItem;

                int seq = sItem.GoodsItemNo;
                sItem.GoodsItemNo = dItem.GoodsItemNo;
                dItem.GoodsItemNo = seq;

                ItemReordered?.Invoke();

                ConsignmentItems = new ListCollectionView(_houseConsignment.DeclConsignmentItems);
                // With the same numbering rule, an item numbered 3 at position 2 becomes 4 and the
                // cursor moves to position 3, which equals the old seq.
                ConsignmentItems.MoveCurrentToPosition(seq);
            }
            catch (Exception)
            {
            }
        }

        private void ItemActivated(object item)
        {
        }
        #endregion

        #region ViewLoaded
        private void ViewLoaded()
        {
            // Queued at Loaded priority, so focus is requested only after the dispatcher's pending
            // layout and render work for the view has run.
            DispatcherHelper.UIDispatcher.BeginInvoke(new System.Threading.ThreadStart(() =>
            {
                IsItemsFocused = true;
            }), System.Windows.Threading.DispatcherPriority.Loaded);
        }

        #endregion

        public void Dispose()
        {
        }

        #region IViewEditManagementViewModel
        /// <summary>
        /// Raised by Save before the repository save.
        /// </summary>
        public event EventHandler EndEdit;

        /// <summary>
        /// Identifies this view to the UI service, both when closing it on Escape and when opening
        /// the code-list and print dialogs beneath it.
        /// </summary>
        public Guid ViewID { get; set; }

        #endregion
    }

}
