/*
 * Binds the goods-item fields of a transit declaration editor to the item that is current in the
 * goods-item list, and sets up the editor's commands, event subscription and list views.
 * SetDeclaration is the entry point: it registers the declaration with the repository, builds
 * collection views over its lists, hooks the current-item change, saves it if it is new, and then
 * validates it. Copy and RefreshData reuse SetDeclaration on a fresh repository. When the current
 * goods item changes, its lists and change handlers are rebuilt and every field is refreshed. The
 * Show methods switch between the header, items and security panels by setting visibility flags.
 */
#region

using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Velvator.Data;
using Velvator.Model;
using Velvator.ReferenceData;
using Velvator.Shared;
using MessageBox = System.Windows.MessageBox;

#endregion

namespace Velvator.ViewModels
{
    public partial class TDeclarationVM : WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData,
        IClosingHandlerViewModel, IPopupInfoViewModel, IDataErrorInfo, IEventMessagesViewModel
    {
        public string GIConsigneeSecCity
        {
            get { return ""; }
            set
            {
                // The item's security consignee has no place: the value is not stored. The other
                // GI setters here assume a current goods item exists.
                RaisePropertyChanged("GIConsigneeSecCity");
            }
        }

        /// <summary>
        /// Like GIConsigneeSecCity, this discards the value and always reads back an empty string.
        /// It also raises the description property, so a bound label re-reads it.
        /// </summary>
        public string GIConsigneeSecCountry
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged("GIConsigneeSecCountry");
                RaisePropertyChanged("GIConsigneeSecCountryDescr");
            }
        }

        public string GIConsigneeSecCountryDescr
        {
            // Finds the first reference-data country whose Code equals the current value exactly,
            // and returns its description, or an empty string when none matches.
            get
            {
                Country country =
                    ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == GIConsigneeSecCountry);
                return country != null ? country.Descr : "";
            }
        }

        public string GIConsigneeSecTIN
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged("GIConsigneeSecTIN");
            }
        }

        /// <summary>
        /// Reads return an empty string while no goods item is current. Writes go straight to the
        /// current item.
        /// </summary>
        public string GICountryDispatch
        {
            get { return CurrentGoodsItem == null ? "" : CurrentGoodsItem.CountryOfDispatch; }
            set
            {
                CurrentGoodsItem.CountryOfDispatch = value;
                RaisePropertyChanged("GICountryDispatch");
                // Raised after the code changes so the description below is looked up again for
                // the new code.
                RaisePropertyChanged("GICountryDispatchDescr");
            }
        }

        public string GICountryDispatchDescr
        {
            // Uses the same exact-code lookup as GIConsigneeSecCountryDescr, applied to the item's
            // dispatch country.
            get
            {
                Country country =
                    ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == GICountryDispatch);
                return country != null ? country.Descr : "";
            }
        }

        public string GICountryDest
        {
            get { return CurrentGoodsItem == null ? "" : CurrentGoodsItem.CountryOfDestination; }
            set
            {
                // Like GICountryDispatch, this writes to the current item and then raises its
                // description, so both bindings refresh.
                CurrentGoodsItem.CountryOfDestination = value;
                RaisePropertyChanged("GICountryDest");
                RaisePropertyChanged("GICountryDestDescr");
            }
        }

        public string GICountryDestDescr
        {
            get
            {
                Country country =
                    ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == GICountryDest);
                return country != null ? country.Descr : "";
            }
        }

        /// <summary>
        /// The waste fields are not stored, as with the security consignee fields: the getter
        /// always returns an empty string and the setter only raises the notification.
        /// </summary>
        public string GIRegNoWaste
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged("GIRegNoWaste");
            }
        }

        public string GIWasteMaterial
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged("GIWasteMaterial");
            }
        }

        public string GIWasteProcForm
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged("GIWasteProcForm");
            }
        }

        public decimal? GIExciseGoodsQtty
        {
            // With no current item this returns 0 rather than null. A stored null is returned as
            // null.
            get { return CurrentGoodsItem == null ? 0 : CurrentGoodsItem.ExcGoodsQuantity; }
            set
            {
                // A null input is stored as 0. The decimal cast truncates toward zero, so 2.9
                // becomes 2 and -2.9 becomes -2. A value beyond the int range throws
                // OverflowException.
                CurrentGoodsItem.ExcGoodsQuantity = (int)(value ?? 0);
                RaisePropertyChanged("GIExciseGoodsQtty");
            }
        }

        public double? GIItemPrice
        {
            get
            {
                // The cast to double? is needed so both branches of the conditional have one type.
                // With no current item the getter returns 0.
                return CurrentGoodsItem == null ? 0 : (double?)CurrentGoodsItem.ItemPriceEUR;
            }
            set
            {
                // Null clears the stored price. Otherwise the boxed double goes through
                // Convert.ToInt64, which rounds to the nearest whole number with ties to even:
                // 12.5 becomes 12, 13.5 becomes 14 and 12.6 becomes 13.
                if (!value.HasValue)
                    CurrentGoodsItem.ItemPriceEUR = null;
                else
                    CurrentGoodsItem.ItemPriceEUR = Convert.ToInt64(value);
                RaisePropertyChanged("GIItemPrice");
            }
        }

        public string GIGoodsDesc
        {
            get { return CurrentGoodsItem == null ? "" : CurrentGoodsItem.DescriptionOfGoods; }
            set
            {
                CurrentGoodsItem.DescriptionOfGoods = value;
                RaisePropertyChanged("GIGoodsDesc");
            }
        }

        public string GICommodityCode
        {
            get { return CurrentGoodsItem == null ? "" : CurrentGoodsItem.HSCode; }
            set
            {
                CurrentGoodsItem.HSCode = value;
                RaisePropertyChanged("GICommodityCode");
            }
        }

        public decimal? GIGrossMass
        {
            // Returns 0 while no item is current, and the item's own value (null included)
            // otherwise.
            get { return CurrentGoodsItem == null ? 0 : CurrentGoodsItem.GrossMass; }
            set
            {
                CurrentGoodsItem.GrossMass = value;
                // ValidateBruto runs for the declaration total and for this field before the
                // change is announced. The view then sees the validation state that matches the
                // new item mass.
                ValidateBruto("TotalGrossMass");
                ValidateBruto("GIGrossMass");
                RaisePropertyChanged("GIGrossMass");
            }
        }

        public decimal? GINetMass
        {
            // Unlike GIGrossMass, this setter triggers no mass validation. It only stores the
            // value and notifies.
            get { return CurrentGoodsItem == null ? 0 : CurrentGoodsItem.NetMass; }
            set
            {
                CurrentGoodsItem.NetMass = value;
                RaisePropertyChanged("GINetMass");
            }
        }

        /// <summary>
        /// Not stored, like the other empty-string fields above.
        /// </summary>
        public string GIUNDG
        {
            get { return ""; }
            set
            {
                RaisePropertyChanged("GIUNDG");
            }
        }

        public string GICommRefNo
        {
            get { return CurrentGoodsItem == null ? "" : CurrentGoodsItem.RefNoUCR; }
            set
            {
                CurrentGoodsItem.RefNoUCR = value;
                RaisePropertyChanged("GICommRefNo");
            }
        }

        public string GITCP
        {
            get { return CurrentGoodsItem == null ? "" : CurrentGoodsItem.MethodOfPayment; }
            set
            {
                CurrentGoodsItem.MethodOfPayment = value;
                RaisePropertyChanged("GITCP");
            }
        }


        /// <summary>
        /// Creates every command the view binds to. Each command that has a second argument is
        /// enabled only while that predicate holds. The move, copy and paste commands for documents
        /// and previous references all share CanAddNewDocument. The partner-copy commands share
        /// CanSave.
        /// </summary>
        private void InitializeCommands()
        {
            ShowHeaderCommand = new RelayCommand(ShowHeader);
            ShowItemsCommand = new RelayCommand(ShowItems);
            ShowSecurityCommand = new RelayCommand(ShowSecurity);
            SaveCommand = new RelayCommand(() => Save(false), () => CanSave);
            PrintCommand = new RelayCommand(Print);
            CopyCommand = new RelayCommand(Copy);
            LoadCommand = new RelayCommand(RefreshData);
            PrintDocumentsCommand = new RelayCommand(PrintItemDocuments);
            PrintPrevRefsCommand = new RelayCommand(PrintPrevRefs);
            SerializeCommand = new RelayCommand(SerializeDeclaration);
            ShowInternaryCommand = new RelayCommand(ShowInternaray);
            ShowCOTransitCommand = new RelayCommand(ShowCOTransits);
            ShowSealsCommand = new RelayCommand(ShowSealIDs);
            ShowCodeListCommand = new RelayCommand<string>(ShowCodeList);
            ShowPartnersCommand = new RelayCommand<string>(ShowPartners);
            // Authorized places and simplifications are offered only when a declaration is loaded
            // and its SimplProcDept flag is set. The string parameter from the view is ignored by
            // the predicate.
            ShowAuthPlacesCommand = new RelayCommand<string>(ShowAuthorizedPlaces,
                a => TDeclaration != null && TDeclaration.SimplProcDept);
            ShowSimplificationsCommand = new RelayCommand<string>(ShowSimplifications,
                a => TDeclaration != null && TDeclaration.SimplProcDept);
            SaveNewConsigneeCommand = new RelayCommand(SaveNewConsignee);
            SaveNewConsignorCommand = new RelayCommand(SaveNewConsignor);
            SaveNewGIConsigneeCommand = new RelayCommand(SaveNewGIConsignee);
            SaveNewGIConsignorCommand = new RelayCommand(SaveNewGIConsignor);
            // A lambda is used so that whatever ValidateData returns is discarded and the call
            // fits RelayCommand's parameterless action.
            ValidateDataCommand = new RelayCommand(() => ValidateData());
            CreateSendMessageCommand = new RelayCommand(CreateNewNCTSMessageForSending);
            CreateUpdateMessageCommand = new RelayCommand(SetMessageUpdate);
            CreateCancelationMessageCommand = new RelayCommand(CancelDeclaration);
            ConfirmUpdateMessageCommand = new RelayCommand(ConfirmUpdateMessage);
            CancelUnsentMessageCommand = new RelayCommand(DeleteUnsentMessage);
            NCTSExchangeDataCommand = new RelayCommand(NCTSExchangeData);
            AddNewItineraryCommand = new RelayCommand(AddNewItinerary, () => CanAddItinerary);
            DeleteItineraryCommand = new RelayCommand(DeleteItinerary, () => CanDeleteItinerary);
            AddNewItemCommand = new RelayCommand(AddNewGoodsItem, () => CanAddNewItem);
            DeleteItemCommand = new RelayCommand(DeleteItem, () => CanDeleteItem);
            ShowFirstItemCommand = new RelayCommand(ShowFirstItem, () => CanShowFirst);
            ShowPrevItemCommand = new RelayCommand(ShowPrevItem, () => CanShowPrev);
            ShowNextItemCommand = new RelayCommand(ShowNextItem, () => CanShowNext);
            ShowLastItemCommand = new RelayCommand(ShowLastItem, () => CanShowLast);
            ShowGoodsItemsCommand = new RelayCommand(ShowGoodsItems);
            AddNewGuaranteeCommand = new RelayCommand(AddNewGuarantee, () => CanAddNewGuarantee);
            DeleteGuaranteeCommand = new RelayCommand(DeleteGuarantee, () => CanDeleteGuarantee);
            AddNewTransitCOCommand = new RelayCommand(AddNewTransitCO, () => CanAddNewCOTransit);
            DeleteTransitCOCommand = new RelayCommand(DeleteTransitCO, () => CanDeleteCOTransit);
            AddNewSealCommand = new RelayCommand(AddNewSeal, () => CanAddNewSeal);
            DeleteSealCommand = new RelayCommand(DeleteSeal, () => CanDeleteSeal);
            AddNewPrevReferenceCommand = new RelayCommand(AddNewPrevReference, () => CanAddNewPrevReference);
            DeletePrevReferenceCommand = new RelayCommand(DeletePrevReference, () => CanDeletePrevReference);
            AddNewDocumentCommand = new RelayCommand(AddNewDocument, () => CanAddNewDocument);
            DeleteDocumentCommand = new RelayCommand(DeleteDocument, () => CanDeleteDocument);
            AddNewSpecMntCommand = new RelayCommand(AddNewSpecMnt, () => CanAddSpecMnt);
            DeleteSpecMntCommand = new RelayCommand(DeleteSpecMnt, () => CanDeleteSpecMnt);
            AddNewPackageCommand = new RelayCommand(AddNewPackage, () => CanAddNewPackage);
            DeletePackageCommand = new RelayCommand(DeletePackage, () => CanDeletePackage);
            AddNewContainerCommand = new RelayCommand(AddNewContainer, () => CanAddNewContainer);
            DeleteContainerCommand = new RelayCommand(DeleteContainer, () => CanDeleteContainer);
            MoveDocumentUpCommand = new RelayCommand(MoveDocumentUp, () => CanAddNewDocument);
            MoveDocumentDownCommand = new RelayCommand(MoveDocumentDown, () => CanAddNewDocument);
            MovePrevRefUpCommand = new RelayCommand(MovePrevRefUp, () => CanAddNewDocument);
            MovePrevRefDownCommand = new RelayCommand(MovePrevRefDown, () => CanAddNewDocument);
            CopyPrevRefCommand = new RelayCommand(CopyPrevRef, () => CanAddNewDocument);
            PastePrevRefCommand = new RelayCommand(PastePrevRef, () => CanAddNewDocument);
            CopyDocumentCommand = new RelayCommand(CopyDocument, () => CanAddNewDocument);
            PasteDocumentCommand = new RelayCommand(PasteDocument, () => CanAddNewDocument);
            CopyConsignorCommand = new RelayCommand(CopyConsignor, () => CanSave);
            CopyConsigneeCommand = new RelayCommand(CopyConsignee, () => CanSave);
            CopyGIConsignorCommand = new RelayCommand(CopyGIConsignor, () => CanSave);
            CopyGIConsigneeCommand = new RelayCommand(CopyGIConsignee, () => CanSave);

            // These commands receive converted event arguments from the view for key presses and
            // field focus changes. ClosingCommand takes a bool.
            FieldKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(FieldKeyDown);
            FieldEnterCommand = new RelayCommand<FieldInfoEventArgsConverted>(FieldEnter);
            FieldLeaveCommand = new RelayCommand<FieldInfoEventArgsConverted>(FieldLeave);
            TableKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(TableKeyDown);
            ClosingCommand = new RelayCommand<bool>(ClosingView);
            PackageTypeKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(PackageTypeKeyDown);
            ViewKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(ViewKeyDown);
            ViewClosedCommand = new RelayCommand(ViewClosed);
            ShowErrorsCommand = new RelayCommand(ShowErrorMessages);
        }


        /// <summary>
        /// Must be paired with UnsubscribeEventAggregator. Both pass the same method, so the
        /// unsubscribe removes exactly this subscription.
        /// </summary>
        private void SubscribeEventAggregator()
        {
            _eventAggregator.GetEvent<NCTSExchangeProgressEvent>().Subscribe(NCTSExchangeProgressChanged);
        }

        private void UnsubscribeEventAggregator()
        {
            _eventAggregator.GetEvent<NCTSExchangeProgressEvent>().Unsubscribe(NCTSExchangeProgressChanged);
        }


        /// <summary>
        /// Order matters. The declaration is first added (DID 0, not yet stored) or attached
        /// (existing) to the current repository. Its message status is then read by DID, and the
        /// list views are built. The CurrentChanged handler is attached only after
        /// SetupDeclarationLists, because that method replaces DeclGoodsItems with a new view.
        /// </summary>
        public void SetDeclaration(Declaration declaration)
        {
            TDeclaration = declaration;
            if (declaration.DID == 0)
            {
                _repository.AddNewDelaration(TDeclaration);
            }
            else
            {
                _repository.AttachDelaration(TDeclaration);
            }

            MessageStatus = _repository.GetMessageStatus(TDeclaration.DID);

            SetupDeclarationLists();
            SetupCurrentItemLists();
            DeclGoodsItems.CurrentChanged += DeclGoodsItems_CurrentChanged;

            // A declaration that still has DID 0 is saved right away.
            if (TDeclaration.DID == 0)
                Save(false);

            // Marking the declaration unchanged after the optional save means the editor starts
            // with no pending changes. Validation then runs on that state.
            TDeclaration.SetUnchanged();
            ValidateData();
        }


        public void Copy()
        {
            try
            {
                // The copy is built from the currently loaded declaration's DID. The dialog is
                // shown owned by this view and fills the owner's height and width.
                var factory = new DeclarationFactory(DocumentCreationMode.Copy, TDeclaration.DID);
                // When the copy dialog finishes, this view switches to the new declaration, on a
                // new repository (its Save checks and numbers the first declaration it tracks), and
                // reloads it from the store.
                Action<Declaration> callBack = decl => { _repository.Dispose(); _repository = new DeclarationRepository(); SetDeclaration(decl); RefreshData(); };
                var viewModel = new NewDeclarationVM(factory, callBack) {ViewTitle = "Kopija tranzitne deklaracije"};
                _uiService.ShowDialogView<NewDeclarationVM>("NewDeclarationView", viewModel, ViewPosition.CenterOfOwner,
                    ViewLayout.Height100 | ViewLayout.Width100, ViewID);
            }
            catch (Exception ex)
            {
                // Any failure while preparing or showing the dialog is reported in an error box,
                // and the current declaration stays loaded.
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public void RefreshData()
        {
            // Nothing to reload when no declaration is set.
            if (TDeclaration == null) return;

            // The reload goes by DID through the factory's Load mode. The old repository is
            // disposed and replaced before CreateDeclaration runs, so the new object is tracked
            // only by the fresh repository.
            var factory = new DeclarationFactory(DocumentCreationMode.Load, TDeclaration.DID);

            _repository.Dispose();
            _repository = new DeclarationRepository();
            SetDeclaration(factory.CreateDeclaration());

            // Fields and command states are refreshed after SetDeclaration, so bindings and button
            // states reflect the reloaded data.
            RefreshAllFields();
            RefreshCommandsCanExecute();
        }

        private void ShowHeader()
        {
            // Queued at Loaded priority rather than run inline: the call returns immediately, and
            // the panel switch and field refresh happen on the UI thread after higher-priority
            // work, such as layout, already queued there.
            DispatcherHelper.UIDispatcher.BeginInvoke(new ThreadStart(() =>
            {      
                IsItemsVisible = false;
                IsHeaderVisible = true;
                IsSecurityVisible = false;
                IsItemsNavigationVisible = false;
                RefreshAllFields();
            }), DispatcherPriority.Loaded);

        }

        private void ShowItems()
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new ThreadStart(() =>
            {
                IsHeaderVisible = false;
                IsItemsVisible = true;
                // Setting false and then true gives a changed value even when the flag was already
                // true, so a bound focus behaviour sees a new value and can move focus again.
                IsItemFocused = false;
                IsItemFocused = true;
                IsSecurityVisible = false;
                IsItemsNavigationVisible = true;
                RefreshAllFields();
            }), DispatcherPriority.Loaded);
            
        }

        /// <summary>
        /// Unlike ShowHeader and ShowItems, this runs synchronously on the calling thread and does
        /// not refresh the fields.
        /// </summary>
        private void ShowSecurity()
        {
            IsHeaderVisible = false;
            IsItemsVisible = false;
            IsSecurityVisible = true;
            IsItemsNavigationVisible = false;
        }

        /// <summary>
        /// Runs whenever the goods-item view moves to another item. The item's lists are rebuilt
        /// first, then listeners hear the new item's GoodsItemNo, and only then are the fields and
        /// command states refreshed. CurrentGoodsItem is dereferenced, so the view must have a
        /// current item when this fires.
        /// </summary>
        private void DeclGoodsItems_CurrentChanged(object sender, EventArgs e)
        {
            SetupCurrentItemLists();

            if (EventMessage != null)
                EventMessage(this, new EventMessageEventArgs {EventType = "GoodsItemChanged", Parameter = CurrentGoodsItem.GoodsItemNo});

            RefreshAllFields();
            RefreshCommandsCanExecute();
        }

        /// <summary>
        /// Each call replaces all five views with new ones over the declaration's lists. The seal
        /// view wraps a new list flattened from every transport equipment's seals, so seals added
        /// to an equipment later appear only after this runs again.
        /// </summary>
        private void SetupDeclarationLists()
        {
            DeclGoodsItems = new ListCollectionView(TDeclaration.ConsignmentItems);
            DeclCOTransits = new ListCollectionView(TDeclaration.DeclCOTransits);
            DeclGuarantees = new ListCollectionView(TDeclaration.DeclGuarantees);
            DeclInternaries = new ListCollectionView(TDeclaration.DeclCountryRoutings);
            DeclSeals = new ListCollectionView(TDeclaration.DeclTransportEqups.SelectMany(e => e.DeclSeals).ToList());

            // The handler is removed before it is added. This keeps exactly one subscription per
            // guarantee when setup runs again over the same objects; removing a handler that was
            // never attached does nothing.
            TDeclaration.DeclGuarantees.ForEach(p => p.PropertyChanged -= Guarantees_PropertyChanged);
            TDeclaration.DeclGuarantees.ForEach(p => p.PropertyChanged += Guarantees_PropertyChanged);

            TDeclaration.DeclCountryRoutings.ForEach(p => p.PropertyChanged -= Itinerary_PropertyChanged);
            TDeclaration.DeclCountryRoutings.ForEach(p => p.PropertyChanged += Itinerary_PropertyChanged);
        }

        /// <summary>
        /// CurrentGoodsItem is dereferenced without a null check, so a current item must exist. The
        /// container view is built over the declaration-level transport equipment list, not over an
        /// item list, even though it is rebuilt for each item.
        /// </summary>
        private void SetupCurrentItemLists()
        {
            CurrentItemContainers = new ListCollectionView(TDeclaration.DeclTransportEqups);
            CurrentItemDocuments = new ListCollectionView(CurrentGoodsItem.DeclCISupportingDocuments);
            CurrentItemPackages = new ListCollectionView(CurrentGoodsItem.DeclCIPackagings);
            CurrentItemSpecMnts = new ListCollectionView(CurrentGoodsItem.DeclCIAdditionalInfoes);
            CurrentPrevRefs = new ListCollectionView(CurrentGoodsItem.DeclCIPrevDocuments);

            // The same remove-then-add step as in SetupDeclarationLists keeps a single handler on
            // each package, document and previous reference when the same item becomes current
            // again.
            CurrentGoodsItem.DeclCIPackagings.ForEach(p => p.PropertyChanged -= Packages_PropertyChanged);
            CurrentGoodsItem.DeclCIPackagings.ForEach(p => p.PropertyChanged += Packages_PropertyChanged);
            
            CurrentGoodsItem.DeclCISupportingDocuments.ForEach(p => p.PropertyChanged -= Documents_PropertyChanged);
            CurrentGoodsItem.DeclCISupportingDocuments.ForEach(p => p.PropertyChanged += Documents_PropertyChanged);
            
            CurrentGoodsItem.DeclCIPrevDocuments.ForEach(p => p.PropertyChanged -= PrevRef_PropertyChanged);
            CurrentGoodsItem.DeclCIPrevDocuments.ForEach(p => p.PropertyChanged += PrevRef_PropertyChanged);
            
        }

        /// <summary>
        /// Only a change to OtherGuaranteeReference is acted on, and only for declarations whose
        /// type contains "TIR". The reference is then copied onto the first goods item's first
        /// supporting document with DocType "952". If no such document exists, nothing happens.
        /// </summary>
        private void Guarantees_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "OtherGuaranteeReference")
            {
                if (!TDeclaration.DeclarationType.Contains("TIR"))
                    return;

                DeclCISupportingDocument document =
                    TDeclaration.ConsignmentItems.FirstOrDefault().DeclCISupportingDocuments.FirstOrDefault(
                        d => d.DocType == "952");
                if (document != null)
                    document.DocRefNo = ((DeclGuarantee) sender).OtherGuaranteeReference;
            }
        }
    }
}
