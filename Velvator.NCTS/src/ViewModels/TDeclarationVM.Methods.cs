/*
 * Edits one transit declaration. The goods items and each of their lists are shown through
 * ListCollectionView objects, and these are rebuilt after every add, delete or move. Field and
 * content checks put their errors in _validationErrors, and the IDataErrorInfo indexer reads them
 * back. Code list, partner, guarantee and place pickers write the chosen value back through
 * properties looked up by name. Stored rows are deleted through _repository at once, while new and
 * edited ones wait for Save, which raises EndEdit, saves, marks the declaration unchanged and
 * refreshes every field. Message, print and exchange actions run the declaration list's commands
 * on this declaration after saving unsaved changes, and the editor reloads afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml.Serialization;
using CommonServiceLocator;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;
using Velvator.Data;
using Velvator.MasterData;
using Velvator.Model;
using Velvator.NCTS;
using Velvator.Printing;
using Velvator.ReferenceData;
using Velvator.Shared;
using Telerik.Windows.Data;

namespace Velvator.ViewModels
{
    /// <summary>
    /// The method half of the declaration editor: saving, checks, the operations on its lists, the
    /// pickers, the key handlers and the interface members.
    /// </summary>
    public partial class TDeclarationVM
    {
        /// <summary>
        /// Rows kept by CopyPrevRef and CopyDocument for a later paste. Each holds a reference to
        /// the row itself, not a snapshot, so a paste takes the values that row has at paste time,
        /// and the row may belong to another goods item.
        /// </summary>
        private DeclCIPrevDocument _copiedPrevRef;
        private DeclCISupportingDocument _copiedDocument;

        /// <summary>
        /// Raised before saving and while the view is closing, so the view can push the value still
        /// being typed in the focused field into the model before it is saved or checked for
        /// changes.
        /// </summary>
        public event EventHandler EndEdit;
        public event EventHandler<PopupInfoEventArgs> ShowPopupInfo;
        public event EventHandler<EventMessageEventArgs> EventMessage;

        /// <summary>
        /// Passed as the owner to most of the dialogs this editor opens, so they are centred on its
        /// view.
        /// </summary>
        public Guid ViewID { get; set; }

        /// <summary>
        /// The house consignment that holds the current goods item (its consignor is the item's).
        /// </summary>
        public DeclHouseConsignment CurrentHouseConsignment
        {
            // Searches every house consignment for the one whose item list contains the current
            // goods item. The result is null when no item is current or none holds it, and the
            // party copy methods then do nothing.
            get { return CurrentGoodsItem == null ? null : TDeclaration.DeclHouseConsignments.FirstOrDefault(h => h.DeclConsignmentItems.Contains(CurrentGoodsItem)); }
        }

        /// <summary>
        /// The first means of transport at departure, or null while the declaration has none.
        /// </summary>
        private DeclDepartureTransport DepartureTransport
        {
            // Ordering by SequenceNumber means the transport numbered first is read, whatever
            // order the list holds.
            get { return TDeclaration.DeclDepartureTransports.OrderBy(t => t.SequenceNumber).FirstOrDefault(); }
        }

        /// <summary>
        /// The first means of transport at departure, made with its required fields when a field
        /// of it is first written.
        /// </summary>
        private DeclDepartureTransport WrittenDepartureTransport
        {
            get
            {
                // The new transport gets SequenceNumber 1 and empty identification and
                // nationality, so the caller's write goes into a row that exists. The getter then
                // re-reads it through DepartureTransport, which now finds it.
                if (DepartureTransport == null)
                    TDeclaration.DeclDepartureTransports.Add(new DeclDepartureTransport { SequenceNumber = 1, IDNo = "", Nationality = "" });
                return DepartureTransport;
            }
        }

        /// <summary>
        /// The first active means of transport crossing the border, or null while there is none.
        /// </summary>
        private DeclActiveBorderTransMean ActiveBorderTransport
        {
            get { return TDeclaration.DeclActiveBorderTransMeans.OrderBy(t => t.SequenceNumber).FirstOrDefault(); }
        }

        /// <summary>
        /// The first active means of transport crossing the border, made when first written.
        /// </summary>
        private DeclActiveBorderTransMean WrittenActiveBorderTransport
        {
            get
            {
                // As with the departure transport, the row is created numbered 1 and then re-read
                // through the ordered lookup.
                if (ActiveBorderTransport == null)
                    TDeclaration.DeclActiveBorderTransMeans.Add(new DeclActiveBorderTransMean { SequenceNumber = 1 });
                return ActiveBorderTransport;
            }
        }

        #region Save and checks
        /// <summary>
        /// EndEdit comes first so the focused field's pending edit is in the model before
        /// _repository writes it. On success the declaration is marked unchanged and the fields and
        /// command states are refreshed. A failure shows the innermost exception message and leaves
        /// the change state as it was.
        /// </summary>
        private void Save(bool forceSave)
        {
            try
            {
                if (EndEdit != null)
                    EndEdit(this, EventArgs.Empty);

                _repository.Save(forceSave);
                TDeclaration.SetUnchanged();
                RefreshAllFields();
                RefreshCommandsCanExecute();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Runs the field checks and the content check of DeclarationContentChecker; true when no
        /// field holds an error and the content is "OK".
        /// </summary>
        private bool ValidateData()
        {
            // The field checks run first and fill _validationErrors. Each rule is applied under
            // two property names, so the error appears on both related fields.
            ValidateAuthPlace("AuthLocation");
            ValidateAuthPlace("CODept");
            ValidateBruto("TotalGrossMass");
            ValidateBruto("GIGrossMass");
            ValidatePackages("TotalPack");
            // Change notification after the checks, so bound fields re-read the indexer and show
            // or clear the errors just set.
            RaisePropertyChanged("");

            // A content result other than "OK" is shown as a warning and fails the check even when
            // no field holds an error. The field errors decide the result only when the content
            // passes.
            string content = DeclarationContentChecker.CheckContent(TDeclaration);
            if (content != "OK")
            {
                MessageBox.Show(content, "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            return _validationErrors.Count == 0;
        }

        private void SetError(string propertyName, bool hasError, string message)
        {
            // Each property holds at most one message. The old entry is dropped first, so a check
            // that now passes clears an earlier error.
            if (_validationErrors.ContainsKey(propertyName))
                _validationErrors.Remove(propertyName);
            if (hasError)
                _validationErrors.Add(propertyName, new List<string> { message });
        }

        /// <summary>
        /// With the simplified procedure the office of departure must be the office of the
        /// authorised location.
        /// </summary>
        private void ValidateAuthPlace(string propertyName)
        {
            // Example: with the simplified procedure on and AuthLocation set, a place whose office
            // lookup returns X while CODeparture is Y marks the field. A lookup that returns null
            // or blank leaves co empty, and no error is set.
            string co = "";
            // The lookup model is opened only when the rule applies and is disposed as soon as the
            // office is read.
            if (SimplProcDept && !String.IsNullOrEmpty(AuthLocation))
            {
                using (var model = new APModel("OT"))
                {
                    co = model.GetAPCO(AuthLocation) ?? "";
                }
            }
            SetError(propertyName, co.Trim() != "" && TDeclaration.CODeparture != co, "Neusaglašena carinarnica polaska sa odobrenim mestom robe!");
        }

        /// <summary>
        /// The total gross mass must equal the sum of the goods items' gross masses.
        /// </summary>
        private void ValidateBruto(string propertyName)
        {
            // Null masses count as zero on both sides. Items of 10.5 and null sum to 10.5, so a
            // null total, read as 0, differs and marks the field.
            decimal items = TDeclaration.ConsignmentItems.Sum(i => i.GrossMass ?? 0);
            SetError(propertyName, (TDeclaration.TotalGrossMass ?? 0) != items, "Ukupna bruto masa se ne slaže sa zbirom bruto masa naimenovanja!");
        }

        private void ValidatePackages(string propertyName)
        {
            // Only the current goods item is checked: the error is set when it has no packaging
            // row and cleared when no item is current.
            SetError(propertyName, CurrentGoodsItem != null && CurrentGoodsItem.DeclCIPackagings.Count == 0, "Naimenovanje nema pakovanje!");
        }

        /// <summary>
        /// Setting the number of goods items adds empty items or removes the last ones (after a
        /// question); the declaration keeps at least one.
        /// </summary>
        private bool AddRemoveItems(int count)
        {
            // A count outside 1 to 999, or any count while the declaration cannot be saved,
            // returns false and changes nothing.
            List<DeclConsignmentItem> items = TDeclaration.ConsignmentItems;
            if (count < 1 || count > 999 || !CanSave)
                return false;
            // Example: with 5 items and count 3 the question names items 4 to 5, and on Yes those
            // two are removed. The ToList copy keeps the loop's sequence apart from the lists
            // being changed.
            if (count < items.Count)
            {
                if (MessageBox.Show("Brišu se naimenovanja od " + (count + 1) + " do " + items.Count + ". Nastaviti?", "Potvrdi", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return false;
                foreach (DeclConsignmentItem item in items.Skip(count).ToList())
                    RemoveGoodsItem(item);
            }
            // ConsignmentItems is read again on each pass, so the loop counts items after any
            // removal and stops at the requested count. RenumberGoodsItems then sets the final
            // numbers.
            while (TDeclaration.ConsignmentItems.Count < count)
                TDeclaration.AddConsignmentItem(NewGoodsItem());
            RenumberGoodsItems();
            // The view is rebuilt at its old position, which ResetGoodsItems clamps into the new
            // range.
            ResetGoodsItems(DeclGoodsItems.CurrentPosition);
            return true;
        }
        #endregion

        #region Goods items
        private DeclConsignmentItem NewGoodsItem()
        {
            // GoodsItemNo starts as the next number by count, and the text fields start empty
            // rather than null.
            return new DeclConsignmentItem
            {
                GoodsItemNo = TDeclaration.ConsignmentItems.Count + 1,
                DeclarationType = TDeclaration.DeclarationType,
                CountryOfDispatch = "",
                CountryOfDestination = "",
                DescriptionOfGoods = "",
                HSCode = "",
                RefNoUCR = "",
                MethodOfPayment = "",
                ConsigneeName = "",
                ConsigneeStreet = "",
                ConsigneePostCode = "",
                ConsigneeCity = "",
                ConsigneeCountry = "",
                ConsigneeID = ""
            };
        }

        private void RenumberGoodsItems()
        {
            // Each item's GoodsItemNo is set to the number DeclarationLists.Renumber hands it for
            // its place in the list.
            DeclarationLists.Renumber(TDeclaration.ConsignmentItems, (i, n) => i.GoodsItemNo = n);
        }

        /// <summary>
        /// Rebuilds the goods item view over the declaration's items and moves to the position.
        /// </summary>
        private void ResetGoodsItems(int position)
        {
            // The handler is detached from the old view first, so a discarded view no longer calls
            // it.
            if (DeclGoodsItems != null)
                DeclGoodsItems.CurrentChanged -= DeclGoodsItems_CurrentChanged;
            DeclGoodsItems = new ListCollectionView(TDeclaration.ConsignmentItems);
            // The position is clamped: 5 with 3 items gives 2, and an empty list gives 0. The
            // handler is attached only after this move, so positioning the new view does not fire
            // it.
            DeclGoodsItems.MoveCurrentToPosition(Math.Max(0, Math.Min(position, DeclGoodsItems.Count - 1)));
            DeclGoodsItems.CurrentChanged += DeclGoodsItems_CurrentChanged;
            // The item's own lists are set up for the now current item before the notifications,
            // so the bound fields refresh against that item.
            SetupCurrentItemLists();
            RaisePropertyChanged("DeclGoodsItems");
            RaisePropertyChanged("TotalItems");
            RefreshAllFields();
            RefreshCommandsCanExecute();
        }

        private void RemoveGoodsItem(DeclConsignmentItem item)
        {
            // First throws InvalidOperationException when no house consignment holds the item.
            DeclHouseConsignment hc = TDeclaration.DeclHouseConsignments.First(h => h.DeclConsignmentItems.Contains(item));
            // An item with CIID 0 was never stored and is only removed from memory. A stored item
            // is deleted in the repository at once, not at the next Save.
            if (item.CIID != 0)
                _repository.DeleteConsignmentItem(TDeclaration.DID, hc.DHCID, item.CIID);
            hc.DeclConsignmentItems.Remove(item);
        }

        private void AddNewGoodsItem()
        {
            TDeclaration.AddConsignmentItem(NewGoodsItem());
            // The view moves to the last position.
            ResetGoodsItems(TDeclaration.ConsignmentItems.Count - 1);
        }

        private void DeleteItem()
        {
            if (CurrentGoodsItem == null)
                return;
            if (MessageBox.Show("Obrisati naimenovanje " + CurrentGoodsItem.GoodsItemNo + "?", "Potvrdi", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;
            try
            {
                // The position is taken before removal, so the view stays at the same index.
                // Deleting item 2 of 3 shows the former item 3, and deleting the last item shows
                // the new last one.
                int position = DeclGoodsItems.CurrentPosition;
                RemoveGoodsItem(CurrentGoodsItem);
                RenumberGoodsItems();
                ResetGoodsItems(position);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ShowFirstItem() { DeclGoodsItems.MoveCurrentToFirst(); }
        private void ShowPrevItem() { DeclGoodsItems.MoveCurrentToPrevious(); }
        private void ShowNextItem() { DeclGoodsItems.MoveCurrentToNext(); }
        private void ShowLastItem() { DeclGoodsItems.MoveCurrentToLast(); }

        /// <summary>
        /// The goods items by house consignment, with the costs (DeclHouseConsignmentsView); a
        /// deleted or moved item is shown in the editor at once.
        /// </summary>
        private void ShowGoodsItems()
        {
            try
            {
                // The dialog works on the same declaration and repository. Both callbacks rebuild
                // the item view at the first item while the dialog is open, and it is rebuilt once
                // more after ShowDialogView returns.
                var hcVM = new DeclHouseConsignmentsVM(TDeclaration, _repository);
                hcVM.ItemDeleted = () => ResetGoodsItems(0);
                hcVM.ItemReordered = () => ResetGoodsItems(0);
                hcVM.LoadData();
                _uiService.ShowDialogView("DeclHouseConsignmentsView", hcVM, ViewPosition.CenterOnParentView, ViewLayout.FixedSize, this.ViewID, 1000, 600);
                ResetGoodsItems(0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

        #region Declaration lists
        /// <summary>
        /// Adds a row to a list of the declaration, renumbers it and rebuilds its view.
        /// </summary>
        private void AddRow<T>(List<T> rows, T row, Action<T, int> setNumber, Func<ListCollectionView> rebuild)
        {
            // Numbering is left to DeclarationLists.Add through setNumber. rebuild creates a new
            // view over the list, so the current row is set on the returned view and not on the
            // old one.
            DeclarationLists.Add(rows, row, setNumber);
            ListCollectionView view = rebuild();
            view.MoveCurrentTo(row);
            RefreshAllFields();
            RefreshCommandsCanExecute();
        }

        /// <summary>
        /// Deletes the current row of a view: a stored row through the repository, then from the
        /// list, which is renumbered.
        /// </summary>
        private void DeleteRow<T>(ListCollectionView view, List<T> rows, Func<T, bool> isStored, Action<T> deleteStored, Action<T, int> setNumber, Func<ListCollectionView> rebuild) where T : class
        {
            // The row is null when the view does not exist yet or its current item is not a T, and
            // the method then does nothing.
            T row = view == null ? null : view.CurrentItem as T;
            if (row == null)
                return;
            try
            {
                // A stored row is deleted from the repository before it leaves the list. If that
                // throws, the row stays in the list and the error is shown.
                if (isStored(row))
                    deleteStored(row);
                DeclarationLists.Remove(rows, row, setNumber);
                rebuild();
                RefreshAllFields();
                RefreshCommandsCanExecute();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void MoveRow<T>(ListCollectionView view, List<T> rows, int direction, Action<T, int> setNumber, Func<ListCollectionView> rebuild) where T : class
        {
            T row = view == null ? null : view.CurrentItem as T;
            // DeclarationLists.Move reports whether the row moved. Only then is the view rebuilt
            // and kept on the moved row.
            if (row != null && DeclarationLists.Move(rows, row, direction, setNumber))
                rebuild().MoveCurrentTo(row);
        }

        /// <summary>
        /// Each Reset method replaces a view with a new one over the model list, raises its change
        /// and returns it. That lets AddRow, DeleteRow and MoveRow set the current row on the fresh
        /// view.
        /// </summary>
        private ListCollectionView ResetGuarantees() { DeclGuarantees = new ListCollectionView(TDeclaration.DeclGuarantees); RaisePropertyChanged("DeclGuarantees"); return DeclGuarantees; }
        private ListCollectionView ResetCOTransits() { DeclCOTransits = new ListCollectionView(TDeclaration.DeclCOTransits); RaisePropertyChanged("DeclCOTransits"); return DeclCOTransits; }
        private ListCollectionView ResetItineraries() { DeclInternaries = new ListCollectionView(TDeclaration.DeclCountryRoutings); RaisePropertyChanged("DeclInternaries"); return DeclInternaries; }
        private ListCollectionView ResetContainers() { CurrentItemContainers = new ListCollectionView(TDeclaration.DeclTransportEqups); RaisePropertyChanged("CurrentItemContainers"); return CurrentItemContainers; }
        /// <summary>
        /// The seal view is built over a new list gathered from every piece of equipment, so adding
        /// to or removing from the view would not reach the equipment. Seal changes therefore go
        /// through each equipment's own DeclSeals list, and this view is rebuilt afterwards.
        /// </summary>
        private ListCollectionView ResetSeals() { DeclSeals = new ListCollectionView(TDeclaration.DeclTransportEqups.SelectMany(e => e.DeclSeals).ToList()); RaisePropertyChanged("DeclSeals"); return DeclSeals; }
        /// <summary>
        /// This and the next three read CurrentGoodsItem, so a goods item must be current when they
        /// run.
        /// </summary>
        private ListCollectionView ResetDocuments() { CurrentItemDocuments = new ListCollectionView(CurrentGoodsItem.DeclCISupportingDocuments); RaisePropertyChanged("CurrentItemDocuments"); return CurrentItemDocuments; }
        private ListCollectionView ResetPackages() { CurrentItemPackages = new ListCollectionView(CurrentGoodsItem.DeclCIPackagings); RaisePropertyChanged("CurrentItemPackages"); return CurrentItemPackages; }
        private ListCollectionView ResetSpecMnts() { CurrentItemSpecMnts = new ListCollectionView(CurrentGoodsItem.DeclCIAdditionalInfoes); RaisePropertyChanged("CurrentItemSpecMnts"); return CurrentItemSpecMnts; }
        private ListCollectionView ResetPrevRefs() { CurrentPrevRefs = new ListCollectionView(CurrentGoodsItem.DeclCIPrevDocuments); RaisePropertyChanged("CurrentPrevRefs"); return CurrentPrevRefs; }

        private void AddNewGuarantee()
        {
            // A new guarantee takes the declaration's guarantee type, or empty when that is null,
            // and its change handler is attached before it is added.
            var row = new DeclGuarantee { DID = TDeclaration.DID, GuaranteeType = TDeclaration.GuaranteeType ?? "" };
            row.PropertyChanged += Guarantees_PropertyChanged;
            AddRow(TDeclaration.DeclGuarantees, row, (r, n) => r.SequenceNumber = n, ResetGuarantees);
        }

        private void DeleteGuarantee() { DeleteRow<DeclGuarantee>(DeclGuarantees, TDeclaration.DeclGuarantees, r => r.DGID != 0, _repository.DeleteDeclGuarantee, (r, n) => r.SequenceNumber = n, ResetGuarantees); }

        private void AddNewTransitCO() { AddRow(TDeclaration.DeclCOTransits, new DeclCOTransit { DID = TDeclaration.DID, COCode = "" }, (r, n) => r.SequenceNumber = n, ResetCOTransits); }

        private void DeleteTransitCO() { DeleteRow<DeclCOTransit>(DeclCOTransits, TDeclaration.DeclCOTransits, r => r.COTID != 0, _repository.DeleteDeclCOTransit, (r, n) => r.SequenceNumber = n, ResetCOTransits); }

        private void AddNewItinerary()
        {
            var row = new DeclCountryRouting { DID = TDeclaration.DID, Country = "" };
            row.PropertyChanged += Itinerary_PropertyChanged;
            AddRow(TDeclaration.DeclCountryRoutings, row, (r, n) => r.SequenceNumber = n, ResetItineraries);
        }

        private void DeleteItinerary() { DeleteRow<DeclCountryRouting>(DeclInternaries, TDeclaration.DeclCountryRoutings, r => r.CRID != 0, _repository.DeleteDeclCountryRouting, (r, n) => r.SequenceNumber = n, ResetItineraries); }

        private void AddNewContainer() { AddRow(TDeclaration.DeclTransportEqups, new DeclTransportEqup { DID = TDeclaration.DID, ContainerID = "" }, (r, n) => r.SequenceNumber = n, ResetContainers); }

        /// <summary>
        /// The seal view is rebuilt as well, since the seals of a removed container leave the
        /// gathered list.
        /// </summary>
        private void DeleteContainer() { DeleteRow<DeclTransportEqup>(CurrentItemContainers, TDeclaration.DeclTransportEqups, r => r.EID != 0, _repository.DeleteDeclItemContainer, (r, n) => r.SequenceNumber = n, ResetContainers); ResetSeals(); }

        /// <summary>
        /// Seals belong to the transport equipment: a new seal goes to the current container, or
        /// to the first one (made when there is none).
        /// </summary>
        private void AddNewSeal()
        {
            // The current container is preferred. With no container view or no current container,
            // the first equipment is used.
            DeclTransportEqup equipment = (CurrentItemContainers == null ? null : CurrentItemContainers.CurrentItem as DeclTransportEqup) ?? TDeclaration.DeclTransportEqups.FirstOrDefault();
            if (equipment == null)
            {
                // With no equipment at all, one is created and numbered after the existing count,
                // and the container view is rebuilt to show it.
                equipment = new DeclTransportEqup { DID = TDeclaration.DID, ContainerID = "", SequenceNumber = TDeclaration.DeclTransportEqups.Count + 1 };
                TDeclaration.DeclTransportEqups.Add(equipment);
                ResetContainers();
            }
            // The seal takes the equipment's EID and is numbered among that equipment's seals
            // only.
            AddRow(equipment.DeclSeals, new DeclSeal { EID = equipment.EID, SealID = "" }, (r, n) => r.SequenceNumber = n, ResetSeals);
        }

        private void DeleteSeal()
        {
            DeclSeal seal = DeclSeals == null ? null : DeclSeals.CurrentItem as DeclSeal;
            if (seal == null)
                return;
            // The seal comes from the gathered view, so its owner is found by searching each
            // equipment's seals. The delete then renumbers that owner's list.
            DeclTransportEqup equipment = TDeclaration.DeclTransportEqups.First(e => e.DeclSeals.Contains(seal));
            DeleteRow<DeclSeal>(DeclSeals, equipment.DeclSeals, r => r.DSID != 0, _repository.DeleteDeclSeal, (r, n) => r.SequenceNumber = n, ResetSeals);
        }

        private void AddNewPrevReference()
        {
            // The new row carries the current item's CIID and GoodsItemNo, and its handler keeps
            // DocTypeDescr in step with DocType.
            var row = new DeclCIPrevDocument { CIID = CurrentGoodsItem.CIID, GoodsItemNo = CurrentGoodsItem.GoodsItemNo, DocType = "", DocRefNo = "" };
            row.PropertyChanged += PrevRef_PropertyChanged;
            AddRow(CurrentGoodsItem.DeclCIPrevDocuments, row, (r, n) => r.SequenceNumber = n, ResetPrevRefs);
        }

        private void DeletePrevReference() { DeleteRow<DeclCIPrevDocument>(CurrentPrevRefs, CurrentGoodsItem.DeclCIPrevDocuments, r => r.PDID != 0, _repository.DeleteDeclCIPrevDocument, (r, n) => r.SequenceNumber = n, ResetPrevRefs); }

        private void AddNewDocument()
        {
            var row = new DeclCISupportingDocument { CIID = CurrentGoodsItem.CIID, DocType = "", DocRefNo = "" };
            row.PropertyChanged += Documents_PropertyChanged;
            AddRow(CurrentGoodsItem.DeclCISupportingDocuments, row, (r, n) => r.SequenceNumber = n, ResetDocuments);
        }

        private void DeleteDocument() { DeleteRow<DeclCISupportingDocument>(CurrentItemDocuments, CurrentGoodsItem.DeclCISupportingDocuments, r => r.SDID != 0, _repository.DeleteDeclCISupportingDocument, (r, n) => r.SequenceNumber = n, ResetDocuments); }

        private void AddNewSpecMnt() { AddRow(CurrentGoodsItem.DeclCIAdditionalInfoes, new DeclCIAdditionalInfo { CIID = CurrentGoodsItem.CIID, InfoCode = "", InfoText = "" }, (r, n) => r.SequenceNumber = n, ResetSpecMnts); }

        private void DeleteSpecMnt() { DeleteRow<DeclCIAdditionalInfo>(CurrentItemSpecMnts, CurrentGoodsItem.DeclCIAdditionalInfoes, r => r.AIID != 0, _repository.DeleteDeclCIAdditionalInfo, (r, n) => r.SequenceNumber = n, ResetSpecMnts); }

        private void AddNewPackage()
        {
            var row = new DeclCIPackaging { CIID = CurrentGoodsItem.CIID, TypeOfPackages = "", ShippingMarks = "" };
            row.PropertyChanged += Packages_PropertyChanged;
            AddRow(CurrentGoodsItem.DeclCIPackagings, row, (r, n) => r.SequenceNumber = n, ResetPackages);
        }

        private void DeletePackage() { DeleteRow<DeclCIPackaging>(CurrentItemPackages, CurrentGoodsItem.DeclCIPackagings, r => r.PID != 0, _repository.DeleteDeclCIPackaging, (r, n) => r.SequenceNumber = n, ResetPackages); }

        private void MoveDocumentUp() { MoveRow<DeclCISupportingDocument>(CurrentItemDocuments, CurrentGoodsItem.DeclCISupportingDocuments, -1, (r, n) => r.SequenceNumber = n, ResetDocuments); }
        private void MoveDocumentDown() { MoveRow<DeclCISupportingDocument>(CurrentItemDocuments, CurrentGoodsItem.DeclCISupportingDocuments, 1, (r, n) => r.SequenceNumber = n, ResetDocuments); }
        private void MovePrevRefUp() { MoveRow<DeclCIPrevDocument>(CurrentPrevRefs, CurrentGoodsItem.DeclCIPrevDocuments, -1, (r, n) => r.SequenceNumber = n, ResetPrevRefs); }
        private void MovePrevRefDown() { MoveRow<DeclCIPrevDocument>(CurrentPrevRefs, CurrentGoodsItem.DeclCIPrevDocuments, 1, (r, n) => r.SequenceNumber = n, ResetPrevRefs); }

        /// <summary>
        /// Copy keeps the current row, or null when there is none; Paste then does nothing.
        /// </summary>
        private void CopyPrevRef() { _copiedPrevRef = CurrentPrevRefs == null ? null : CurrentPrevRefs.CurrentItem as DeclCIPrevDocument; }

        private void PastePrevRef()
        {
            if (_copiedPrevRef == null)
                return;
            // Only the document fields are copied. The new row belongs to the current goods item
            // and gets its number from AddRow.
            var row = new DeclCIPrevDocument { CIID = CurrentGoodsItem.CIID, GoodsItemNo = CurrentGoodsItem.GoodsItemNo, DocType = _copiedPrevRef.DocType, DocRefNo = _copiedPrevRef.DocRefNo, ComplOfInfo = _copiedPrevRef.ComplOfInfo, DocTypeDescr = _copiedPrevRef.DocTypeDescr };
            row.PropertyChanged += PrevRef_PropertyChanged;
            AddRow(CurrentGoodsItem.DeclCIPrevDocuments, row, (r, n) => r.SequenceNumber = n, ResetPrevRefs);
        }

        private void CopyDocument() { _copiedDocument = CurrentItemDocuments == null ? null : CurrentItemDocuments.CurrentItem as DeclCISupportingDocument; }

        private void PasteDocument()
        {
            if (_copiedDocument == null)
                return;
            var row = new DeclCISupportingDocument { CIID = CurrentGoodsItem.CIID, DocType = _copiedDocument.DocType, DocRefNo = _copiedDocument.DocRefNo, ComplOfInfo = _copiedDocument.ComplOfInfo, DocTypeDescr = _copiedDocument.DocTypeDescr };
            row.PropertyChanged += Documents_PropertyChanged;
            AddRow(CurrentGoodsItem.DeclCISupportingDocuments, row, (r, n) => r.SequenceNumber = n, ResetDocuments);
        }

        private void Packages_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A new package type code is looked up in the reference data, and an unknown code
            // gives an empty description. A change to any property of a packaging row rechecks the
            // package rule and refreshes TotalPack.
            if (e.PropertyName == "TypeOfPackages")
            {
                var package = (DeclCIPackaging)sender;
                PackageCode code = ReferenceDataCatalog.Current.PackageCodes.FirstOrDefault(c => c.Code == package.TypeOfPackages);
                package.TypeOfPackagesDescr = code == null ? "" : code.Descr;
            }
            ValidatePackages("TotalPack");
            RaisePropertyChanged("TotalPack");
        }

        private void Documents_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DocType")
            {
                var document = (DeclCISupportingDocument)sender;
                // The description follows the code: an unknown document type gives an empty
                // description.
                DocType type = ReferenceDataCatalog.Current.DocTypes.FirstOrDefault(c => c.Code == document.DocType);
                document.DocTypeDescr = type == null ? "" : type.Descr;
            }
        }

        private void PrevRef_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DocType")
            {
                var document = (DeclCIPrevDocument)sender;
                PrevDocType type = ReferenceDataCatalog.Current.PrevDocTypes.FirstOrDefault(c => c.Code == document.DocType);
                document.DocTypeDescr = type == null ? "" : type.Descr;
            }
        }

        private void Itinerary_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A change to any property of a routing row notifies the whole itinerary view.
            RaisePropertyChanged("DeclInternaries");
        }

        /// <summary>
        /// Each focus flag is set false and then true, so its binding sees a change even when the
        /// flag was already true.
        /// </summary>
        private void ShowInternaray() { IsNavigationFocused = false; IsNavigationFocused = true; ShowHeader(); }
        private void ShowCOTransits() { IsCOTableFocused = false; IsCOTableFocused = true; ShowHeader(); }
        private void ShowSealIDs() { IsContainersFocused = false; IsContainersFocused = true; ShowItems(); }
        #endregion

        #region Parties
        private void CopyConsignor()
        {
            if (CurrentHouseConsignment == null)
                return;
            // Name and address go through the editor's properties. The TIN is written to the house
            // consignment directly, so its change is raised by hand.
            GIConsignorName = ConsignorName; GIConsignorStreet = ConsignorStreet; GIConsignorPostCode = ConsignorPostCode;
            GIConsignorCity = ConsignorCity; GIConsignorCountry = ConsignorCountry; CurrentHouseConsignment.ConsignorID = ConsignorTIN;
            RaisePropertyChanged("GIConsignorTIN");
        }

        private void CopyConsignee()
        {
            if (CurrentGoodsItem == null)
                return;
            // The consignee copy works on the goods item itself, while the consignor copy works on
            // the item's house consignment.
            GIConsigneeName = ConsigneeName; GIConsigneeStreet = ConsigneeStreet; GIConsigneePostCode = ConsigneePostCode;
            GIConsigneeCity = ConsigneeCity; GIConsigneeCountry = ConsigneeCountry; CurrentGoodsItem.ConsigneeID = ConsigneeTIN;
            RaisePropertyChanged("GIConsigneeTIN");
        }

        private void CopyGIConsignor()
        {
            if (CurrentHouseConsignment == null)
                return;
            // The reverse copy makes the goods item's party the declaration's party. The TIN is
            // written to the declaration directly and raised by hand.
            ConsignorName = GIConsignorName; ConsignorStreet = GIConsignorStreet; ConsignorPostCode = GIConsignorPostCode;
            ConsignorCity = GIConsignorCity; ConsignorCountry = GIConsignorCountry; TDeclaration.ConsignorID = GIConsignorTIN;
            RaisePropertyChanged("ConsignorTIN");
        }

        private void CopyGIConsignee()
        {
            if (CurrentGoodsItem == null)
                return;
            ConsigneeName = GIConsigneeName; ConsigneeStreet = GIConsigneeStreet; ConsigneePostCode = GIConsigneePostCode;
            ConsigneeCity = GIConsigneeCity; ConsigneeCountry = GIConsigneeCountry; TDeclaration.ConsigneeID = GIConsigneeTIN;
            RaisePropertyChanged("ConsigneeTIN");
        }

        private void SaveNewPartner(string tin, string name, string address, string postCode, string city, string country)
        {
            // Both TIN and name are required before the partner catalog is asked. When
            // AddNewPartner returns false, nothing is shown here.
            if (String.IsNullOrEmpty(tin) || String.IsNullOrEmpty(name))
            {
                MessageBox.Show("Unesite PIB i naziv!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            var partner = new PartnerWrapper { TIN = tin, Name = name, Address = address, PostCode = postCode, City = city, Country = country };
            if (MasterDataCatalog.Current.PartnerModel.AddNewPartner(partner))
                MessageBox.Show("Komitent je sačuvan.", "Informacija", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void SaveNewConsignor() { SaveNewPartner(ConsignorTIN, ConsignorName, ConsignorStreet, ConsignorPostCode, ConsignorCity, ConsignorCountry); }
        private void SaveNewConsignee() { SaveNewPartner(ConsigneeTIN, ConsigneeName, ConsigneeStreet, ConsigneePostCode, ConsigneeCity, ConsigneeCountry); }
        private void SaveNewGIConsignor() { SaveNewPartner(GIConsignorTIN, GIConsignorName, GIConsignorStreet, GIConsignorPostCode, GIConsignorCity, GIConsignorCountry); }
        private void SaveNewGIConsignee() { SaveNewPartner(GIConsigneeTIN, GIConsigneeName, GIConsigneeStreet, GIConsigneePostCode, GIConsigneeCity, GIConsigneeCountry); }
        #endregion

        #region Pickers
        private string ParsePropertyName(string fieldID)
        {
            // "GIConsignorName#x" gives "GIConsignorName", and a key without # is returned whole.
            return fieldID.Contains("#") ? fieldID.Substring(0, fieldID.IndexOf("#")) : fieldID;
        }

        /// <summary>
        /// The key has the form "field#codelist"; the chosen code goes through the field's property
        /// (of the editor, or of the row given).
        /// </summary>
        private void ShowCodeList(string codelistKey)
        {
            ShowCodeList(codelistKey, this);
        }

        private void ShowCodeList(string codelistKey, object target)
        {
            try
            {
                if (String.IsNullOrEmpty(codelistKey)) return;
                // Only the first two parts are used. A key with no code list part after # opens
                // nothing.
                string[] coreParams = codelistKey.Split('#');
                string fieldID = coreParams[0];
                string codelistFullName = coreParams.Length > 1 ? coreParams[1] : "";
                if (codelistFullName == "") return;

                var dialogVM = new CodeListSelectionVM();
                dialogVM.SetupCodeList(codelistFullName);
                // The callback sets the field's property by name on the target. An int or int?
                // field gets int.Parse of the code, so "12" becomes 12; a decimal field gets
                // decimal.Parse; any other type gets the code string. A name with no matching
                // property is ignored.
                dialogVM.CodeSelected = (code, desc) =>
                {
                    PropertyInfo prop = target.GetType().GetProperty(ParsePropertyName(fieldID));
                    if (prop == null) return;
                    if (prop.PropertyType == typeof(int?) || prop.PropertyType == typeof(int))
                        prop.SetValue(target, int.Parse(code), null);
                    else if (prop.PropertyType == typeof(decimal?) || prop.PropertyType == typeof(decimal))
                        prop.SetValue(target, decimal.Parse(code), null);
                    else
                        prop.SetValue(target, code, null);
                };
                _uiService.ShowDialogView("CodeListView", dialogVM, ViewPosition.CenterOnParentView, ViewLayout.FixedSize, this.ViewID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ShowPartners(string codelistKey)
        {
            try
            {
                // Only the field name, without a code list part, is passed on. A null key becomes
                // empty and then matches no party.
                string fieldID = ParsePropertyName(codelistKey ?? "");
                var dialogVM = new PartnerSelectionVM();
                dialogVM.PartnerSelected = p => PartnerSelected(p, fieldID);
                _uiService.ShowDialogView("PartnersListView", dialogVM, ViewPosition.CenterOnParentView, ViewLayout.FixedSize, this.ViewID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// The chosen partner fills the party whose field asked for it (the prefix of the field name).
        /// </summary>
        private void PartnerSelected(PartnerWrapper partner, string fieldID)
        {
            // The prefix picks the party, and a field of a secondary party is refused.
            // "ConsignorSecName" starts with "Consignor" but also with "ConsignorSec", and no
            // other prefix matches, so nothing is filled.
            string[] parties = { "GIConsignor", "GIConsignee", "Consignor", "Consignee", "Principal", "Carrier" };
            string party = parties.FirstOrDefault(p => fieldID.StartsWith(p) && !fieldID.StartsWith(p + "Sec"));
            if (party == null) return;
            // The six writes go by property name through SetProperty, which skips any name this
            // editor lacks or cannot write.
            SetProperty(party + "Name", partner.Name);
            SetProperty(party == "Principal" ? "PrincipalStreet" : party + "Street", partner.Address);
            SetProperty(party + "PostCode", partner.PostCode);
            SetProperty(party + "City", partner.City);
            SetProperty(party + "Country", partner.Country);
            SetProperty(party + "TIN", partner.TIN);
        }

        private void SetProperty(string name, object value)
        {
            PropertyInfo prop = GetType().GetProperty(name);
            if (prop != null && prop.CanWrite)
                prop.SetValue(this, value, null);
        }

        /// <summary>
        /// The chosen guarantee's GRN goes into the first reference of the current guarantee.
        /// </summary>
        private void ShowGuarantees()
        {
            // A guarantee row must be current; without one no dialog opens.
            var guarantee = DeclGuarantees == null ? null : DeclGuarantees.CurrentItem as DeclGuarantee;
            if (guarantee == null) return;
            try
            {
                var dialogVM = new NCTSGuaranteeSelectionVM();
                dialogVM.LoadData();
                dialogVM.GuaranteeSelected = (grn, descr) =>
                {
                    // A guarantee without references gets one numbered 1 so the GRN has a place.
                    // When there are several, only the first is written.
                    if (guarantee.DeclGuaranteeReferences.Count == 0)
                        guarantee.DeclGuaranteeReferences.Add(new DeclGuaranteeReference { DGID = guarantee.DGID, SequenceNumber = 1 });
                    guarantee.DeclGuaranteeReferences.First().GRN = grn;
                };
                _uiService.ShowDialogView(ViewNames.NCTSGuaranteeSelectionView, dialogVM, ViewPosition.CenterOnParentView, ViewLayout.FixedSize, this.ViewID, 700, 400);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ShowAuthorizedPlaces(string codelistKey)
        {
            try
            {
                var dialogVM = new AuthorizedPlacesVM(new APModel("OT"));
                dialogVM.LoadData();
                // Only the first callback value is used, and it fills AuthLocation.
                dialogVM.APlaceSelected = (a, p) => { this.AuthLocation = a; };
                _uiService.ShowDialogView("AutorizationPlacesView", dialogVM, ViewPosition.CenterOnParentView, ViewLayout.FixedSize, 840);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ShowSimplifications(string codelistKey)
        {
            try
            {
                var dialogVM = new SimplificationIDsVM(new SPModel("OT"));
                dialogVM.LoadData();
                // Only the first callback value is used, and it fills SimplProcID.
                dialogVM.SPSelected = (a, p) => { this.SimplProcID = a; };
                _uiService.ShowDialogView("SimplificationIDsView", dialogVM, ViewPosition.CenterOnParentView, ViewLayout.FixedSize, 840);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

        #region Keys and fields
        /// <summary>
        /// F2 opens the field's code list, F4 the partners (party fields) or the authorised places
        /// and simplifications.
        /// </summary>
        private void FieldKeyDown(KeyEventArgsConverted e)
        {
            // F2 passes the full key so the code list part reaches ShowCodeList, while F1 and F4
            // use only the field name.
            if (e == null || e.SenderFieldID == null) return;
            string fieldID = ParsePropertyName(e.SenderFieldID);
            switch (e.Key)
            {
                case Key.F2:
                    ShowCodeList(e.SenderFieldID);
                    break;
                case Key.F1:
                    _uiService.ShowDialogView(ViewNames.FieldInfoView, new FieldInfoVM(fieldID), ViewPosition.CenterOnParentView, ViewLayout.FixedSize, this.ViewID);
                    break;
                case Key.F4:
                    // F4 on any field other than the two place fields opens the partner list, and
                    // PartnerSelected ignores a field that belongs to no party.
                    if (fieldID == "AuthLocation") ShowAuthorizedPlaces(fieldID);
                    else if (fieldID == "SimplProcID") ShowSimplifications(fieldID);
                    else ShowPartners(fieldID);
                    break;
            }
        }

        private void PackageTypeKeyDown(KeyEventArgsConverted e)
        {
            // F2 here targets the current packaging row, so the chosen code goes into that row's
            // property and its change handler fills the description.
            if (e != null && e.Key == Key.F2 && CurrentItemPackages != null && CurrentItemPackages.CurrentItem != null)
                ShowCodeList(e.SenderFieldID, CurrentItemPackages.CurrentItem);
        }

        /// <summary>
        /// Insert adds and Delete removes a row of the table that has the focus.
        /// </summary>
        private void TableKeyDown(KeyEventArgsConverted e)
        {
            // Nothing happens while the declaration cannot be saved. The table is chosen by the
            // prefix of the sender's id, tested in the order listed, and an unknown prefix does
            // nothing.
            if (e == null || !CanSave) return;
            string table = e.SenderFieldID ?? "";
            if (e.Key == Key.Insert)
            {
                if (table.StartsWith("Document")) AddNewDocument();
                else if (table.StartsWith("PrevRef")) AddNewPrevReference();
                else if (table.StartsWith("Package")) AddNewPackage();
                else if (table.StartsWith("Guarantee")) AddNewGuarantee();
                else if (table.StartsWith("COTransit")) AddNewTransitCO();
                else if (table.StartsWith("Itinerary")) AddNewItinerary();
            }
            else if (e.Key == Key.F4 && table.StartsWith("Guarantee"))
            {
                ShowGuarantees();
            }
            else if (e.Key == Key.Delete)
            {
                if (table.StartsWith("Document")) DeleteDocument();
                else if (table.StartsWith("PrevRef")) DeletePrevReference();
                else if (table.StartsWith("Package")) DeletePackage();
                else if (table.StartsWith("Guarantee")) DeleteGuarantee();
                else if (table.StartsWith("COTransit")) DeleteTransitCO();
                else if (table.StartsWith("Itinerary")) DeleteItinerary();
            }
        }

        /// <summary>
        /// F5 saves, PageUp/PageDown move between goods items, F9 checks the data.
        /// </summary>
        private void ViewKeyDown(KeyEventArgsConverted e)
        {
            if (e == null) return;
            switch (e.Key)
            {
                case Key.F5:
                    // F5 saves only when saving is allowed. F9's result is not used here, since
                    // errors show through the indexer and the content warning.
                    if (CanSave) Save(false);
                    break;
                case Key.F9:
                    ValidateData();
                    break;
                case Key.PageDown:
                    if (CanShowNext) ShowNextItem();
                    break;
                case Key.PageUp:
                    if (CanShowPrev) ShowPrevItem();
                    break;
            }
        }

        private void FieldEnter(FieldInfoEventArgsConverted e)
        {
            if (e == null || e.SenderFieldID == null) return;
            string fieldID = ParsePropertyName(e.SenderFieldID);
            // The hint is the matching entry of the "TDOC" field infos, or empty when there is
            // none; FieldLeave clears it.
            var docInfo = DocSettingsCatalog.Current.DocumentFieldsInfos.FirstOrDefault(elm => elm.DocumentID == "TDOC" & elm.FieldID == fieldID);
            FieldDisplayInfo = docInfo != null ? docInfo.ToString() : "";
        }

        private void FieldLeave(FieldInfoEventArgsConverted e)
        {
            FieldDisplayInfo = "";
        }
        #endregion

        #region Printing, file and messages
        /// <summary>
        /// Printing runs the list's command on this declaration through RunListCommand.
        /// </summary>
        private void Print() { RunListCommand(l => l.PrintDeclarationCommand); }

        private void PrintItems(string reportName, string dataSourceName, object rows)
        {
            try
            {
                // The report file name is the report name followed by the LRN, and the rows of
                // every goods item are gathered into one data source.
                var printData = new PrintData { ReportName = reportName, ReportFileName = reportName + TDeclaration.LRN };
                printData.DataSources.Add(dataSourceName, rows);
                _uiService.ShowDialogView<PrintVM>("PrintView", new PrintVM { PrintData = printData }, ViewPosition.OwnerCenter, ViewLayout.ShellTab, 800, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void PrintItemDocuments() { PrintItems("DeclarationDocuments", "DeclCISupportingDocuments", TDeclaration.ConsignmentItems.SelectMany(i => i.DeclCISupportingDocuments).ToList()); }
        private void PrintPrevRefs() { PrintItems("DeclarationPrevRefs", "DeclCIPrevDocuments", TDeclaration.ConsignmentItems.SelectMany(i => i.DeclCIPrevDocuments).ToList()); }

        /// <summary>
        /// Writes the declaration to an XML file (as the list's export does).
        /// </summary>
        private void SerializeDeclaration()
        {
            // The file name defaults to the LRN, or a fixed name when that is null. Cancelling the
            // dialog writes nothing.
            var dialog = new SaveFileDialog { Filter = "XML (*.xml)|*.xml", FileName = (TDeclaration.LRN ?? "deklaracija") + ".xml" };
            if (dialog.ShowDialog() != true) return;
            try
            {
                // FileMode.Create replaces an existing file, and the using block closes the stream
                // even when serialization fails.
                using (var stream = new FileStream(dialog.FileName, FileMode.Create))
                {
                    new XmlSerializer(typeof(Declaration), Declaration.GetSerializerOverrides()).Serialize(stream, TDeclaration);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// The message commands act as the declaration list's commands do on this declaration:
        /// the declaration is saved, selected in the list and the list's command run; the editor
        /// then reloads the declaration with its new status.
        /// </summary>
        private void RunListCommand(Func<TDeclarationListVM, RelayCommand> command)
        {
            // Unsaved changes are saved first, so the list command works on the stored
            // declaration.
            if (CanSave && TDeclaration.HasChanges())
                Save(false);
            // The list view model comes from the service locator. When it has no collection yet,
            // an empty one is made so the DID search below has something to read.
            var list = (TDeclarationListVM)ServiceLocator.Current.GetInstance<ViewModelBase>("TDeclarationListVM");
            if (list.Declarations == null)
                list.Declarations = new QueryableCollectionView(new List<vDeclaration>());
            vDeclaration row = list.Declarations.Cast<vDeclaration>().FirstOrDefault(d => d.DID == TDeclaration.DID);
            if (row == null)
            {
                // The list shows another node, or was not reloaded after an import or a copy: the
                // editor's own row is read by DID and added to it, so the command acts on it.
                row = new DeclarationViewRepository().GetDeclarations(d => d.DID == TDeclaration.DID).Cast<vDeclaration>().FirstOrDefault();
                if (row == null)
                {
                    MessageBox.Show("Deklaracija nije snimljena!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // The row read by DID is added and committed to the list's collection before it is
                // made current.
                list.Declarations.AddNewItem(row);
                list.Declarations.CommitNew();
            }
            list.CurrentDeclaration = row;
            command(list).Execute(null);
            // After the command, the editor reloads the declaration to show its new status.
            RefreshData();
        }

        private void CreateNewNCTSMessageForSending()
        {
            // The send message is created only when the field and content checks pass.
            if (ValidateData())
                RunListCommand(l => l.CreateSendMessageCommand);
        }

        private void SetMessageUpdate() { RunListCommand(l => l.CreateUpdateMessageCommand); }
        private void CancelDeclaration() { RunListCommand(l => l.CreateCancelationMessageCommand); }
        private void ConfirmUpdateMessage() { RunListCommand(l => l.ConfirmUpdateMessageCommand); }
        private void DeleteUnsentMessage() { RunListCommand(l => l.CancelUnsentMessageCommand); }
        private void NCTSExchangeData() { RunListCommand(l => l.NCTSExchangeDataCommand); }
        private void ShowErrorMessages() { RunListCommand(l => l.ShowErrorsCommand); }

        private void NCTSExchangeProgressChanged(DataExchangeArgs e)
        {
            // Exchange stays disabled from start to end, and the declaration reloads at the end.
            if (e.MessageCode == DataExchangeEventCodes.Start)
                IsDataExchangeEnabled = false;
            if (e.MessageCode == DataExchangeEventCodes.End)
            {
                IsDataExchangeEnabled = true;
                RefreshData();
            }
        }
        #endregion

        #region Closing
        /// <summary>
        /// Unsaved changes are saved, dropped or keep the view open, as the user answers.
        /// </summary>
        public bool CanClose()
        {
            // No question is asked when there is no declaration, it cannot be saved or it has no
            // changes.
            if (TDeclaration == null || !CanSave || !TDeclaration.HasChanges())
                return true;
            MessageBoxResult answer = MessageBox.Show("Deklaracija nije sačuvana. Sačuvati izmene?", "Potvrdi", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            // Cancel keeps the view open. Yes saves and No drops the changes, and both let it
            // close.
            if (answer == MessageBoxResult.Cancel)
                return false;
            if (answer == MessageBoxResult.Yes)
                Save(false);
            return true;
        }

        /// <summary>
        /// Ends the edit of the focused field so that CanClose sees its value.
        /// </summary>
        private void ClosingView(bool closing)
        {
            if (EndEdit != null)
                EndEdit(this, EventArgs.Empty);
        }

        private void ViewClosed()
        {
            // Closing the view releases the editor through Dispose.
            Dispose();
        }

        public void Dispose()
        {
            // Unsubscribes from the event aggregator, removes this editor from DeclarationTracer
            // and disposes the repository.
            UnsubscribeEventAggregator();
            DeclarationTracer.Current.Remove(this);
            _repository.Dispose();
        }
        #endregion

        #region IDataErrorInfo
        /// <summary>
        /// No whole-object error is reported; every error belongs to a property.
        /// </summary>
        public string Error { get { return null; } }

        public string this[string propertyName]
        {
            get
            {
                // Returns null when the property has no error, or else its messages joined by
                // CRLF.
                if (string.IsNullOrEmpty(propertyName) || !_validationErrors.ContainsKey(propertyName))
                    return null;
                return string.Join("\r\n", _validationErrors[propertyName]);
            }
        }
        #endregion
    }
}
