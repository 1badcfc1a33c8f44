/*
 * Exposes the bindable state of a declaration editing view model: command slots, section
 * visibility and focus flags, permission flags and pass-through properties over the Declaration
 * model held in TDeclaration. Most data properties read from TDeclaration, falling back to an
 * empty or zero value when it is null, and write straight into it. Each setter then raises
 * PropertyChanged for itself and for any derived property, such as a description looked up by code
 * in ReferenceDataCatalog.Current, so the view refreshes both. Edit permissions all derive from
 * CanSave, which depends only on StatusID. Goods item navigation flags derive from the position of
 * the DeclGoodsItems view, and a few setters run ValidatePackages, ValidateAuthPlace or
 * ValidateBruto before notifying.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Data;
using System.ComponentModel.Composition;
using GalaSoft.MvvmLight.Command;
using Velvator.Model;
using Velvator.ReferenceData;
using Velvator.Shared;

namespace Velvator.ViewModels
{
    public partial class TDeclarationVM : WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData,
        IClosingHandlerViewModel, IPopupInfoViewModel, IDataErrorInfo, IEventMessagesViewModel
    {
        #region commands
        /// <summary>
        /// Command properties raise no change notification, so a binding only sees a command that
        /// was assigned before the view read it; assigning one later leaves the view holding the
        /// earlier value.
        /// </summary>
        public RelayCommand ConfirmUpdateMessageCommand { get; set; }

        public RelayCommand CreateCancelationMessageCommand { get; set; }

        public RelayCommand CancelUnsentMessageCommand { get; set; }

        public RelayCommand<string> ShowCodeListCommand { get; set; }

        public RelayCommand<string> ShowPartnersCommand { get; set; }

        public RelayCommand<string> ShowAuthPlacesCommand { get; set; }

        public RelayCommand<string> ShowSimplificationsCommand { get; set; }

        public RelayCommand SaveNewConsignorCommand { get; set; }

        public RelayCommand SaveNewConsigneeCommand { get; set; }

        public RelayCommand SaveNewGIConsignorCommand { get; set; }

        public RelayCommand SaveNewGIConsigneeCommand { get; set; }

        public RelayCommand<KeyEventArgsConverted> FieldKeyDownCommand { get; set; }

        public RelayCommand<FieldInfoEventArgsConverted> FieldEnterCommand { get; set; }

        public RelayCommand<FieldInfoEventArgsConverted> FieldLeaveCommand { get; set; }
        
        public RelayCommand<KeyEventArgsConverted> TableKeyDownCommand { get; set; }

        public RelayCommand<bool> ClosingCommand { get; set; }

        public RelayCommand ClosedCommand { get; set; }

        public RelayCommand<KeyEventArgsConverted> ViewKeyDownCommand { get; set; }

        public RelayCommand ViewClosedCommand { get; set; }

        public RelayCommand<KeyEventArgsConverted> PackageTypeKeyDownCommand { get; set; }

        #endregion commands

        #region interface properties

        /// <summary>
        /// Raises ViewTitle on every set, even when the new title equals the old one.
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
        /// Showing or hiding a section also sets its matching Active flag, so both notifications
        /// fire; the same pairing holds for the items and security sections below.
        /// </summary>
        public bool IsHeaderVisible
        {
            get { return _isHeaderVisible; }
            set
            {
                _isHeaderVisible = value;
                IsHeaderActive = value;
                RaisePropertyChanged("IsHeaderVisible");
            }
        }

        public bool IsItemsVisible
        {
            get { return _isItemsVisible; }
            set
            {
                _isItemsVisible = value;
                IsItemsActive = value;
                RaisePropertyChanged("IsItemsVisible");
            }
        }

        public bool IsSecurityVisible
        {
            get { return _isSecurityVisible; }
            set
            {
                _isSecurityVisible = value;
                IsSecurityActive = value;
                RaisePropertyChanged("IsSecurityVisible");
            }
        }

        /// <summary>
        /// True only when Security equals exactly 1. It has no setter, so the Security setter
        /// raises this name for it.
        /// </summary>
        public bool IsSecurity { get { return TDeclaration.Security == 1; } }
        
        public bool IsHeaderActive
        {
            get { return _isHeaderActive; }
            set
            {
                _isHeaderActive = value;              
                RaisePropertyChanged("IsHeaderActive");             
            }
        }

        public bool IsItemsActive
        {
            get { return _isItemsActive; }
            set
            {
                _isItemsActive = value;
                RaisePropertyChanged("IsItemsActive");
            }
        }

        public bool IsSecurityActive
        {
            get { return _isSecurityActive; }
            set
            {
                _isSecurityActive = value;
                RaisePropertyChanged("IsSecurityActive");
            }
        }

		/// <summary>
		/// IsFirstSending and IsUpdateSending are always opposite, since both read IsRegistered;
		/// neither raises its own notification.
		/// </summary>
		public bool IsFirstSending { get { return !TDeclaration.IsRegistered; } }
        public bool IsUpdateSending { get { return TDeclaration.IsRegistered; } }
        /// <summary>
        /// Substring match, so any DeclarationType that contains the letters TIR anywhere counts,
        /// not just an exact match.
        /// </summary>
        public bool IsTIR { get { return TDeclaration.DeclarationType.Contains("TIR"); } }

        public bool IsItemsNavigationVisible
        {
            get { return _isItemsNavigationVisible; }
            set
            {
                _isItemsNavigationVisible = value;
                RaisePropertyChanged("IsItemsNavigationVisible");
            }
        }

        public bool IsNavigationFocused
        {
            get { return _isNavigationFocused; }
            set
            {
                _isNavigationFocused = value;
                RaisePropertyChanged("IsNavigationFocused");
            }
        }

        public bool IsItemFocused
        {
            get { return _isItemFocused; }
            set
            {
                _isItemFocused = value;
                RaisePropertyChanged("IsItemFocused");
            }
        }

        public bool IsCOTableFocused
        {
            get { return _isCOTableFocused; }
            set
            {
                _isCOTableFocused = value;
                RaisePropertyChanged("IsCOTableFocused");
            }
        }

        public bool IsGuaranteesFocused
        {
            get { return _isGuaranteesFocused; }
            set
            {
                _isGuaranteesFocused = value;
                RaisePropertyChanged("IsGuaranteesFocused");        
            }
        }

        public bool IsDocumentsFocused
        {
            get { return _isDocumentsFocused; }
            set
            {
                _isDocumentsFocused = value;
                RaisePropertyChanged("IsDocumentsFocused");
            }
        }

        public bool IsPrevDocFocused
        {
            get { return _isPrevDocFocused; }
            set
            {
                _isPrevDocFocused = value;
                RaisePropertyChanged("IsPrevDocFocused");
            }
        }

        public bool IsPackagesFocused
        {
            get { return _isPackagesFocused; }
            set
            {
                _isPackagesFocused = value;
                RaisePropertyChanged("IsPackagesFocused");
            }
        }

        public bool IsContainersFocused
        {
            get { return _isContainersFocused; }
            set
            {
                _isContainersFocused = value;
                RaisePropertyChanged("IsContainersFocused");
            }
        }
        
        public bool IsDataExchangeEnabled
        {
            get { return _isDataExchangeEnabled; }
            set
            {
                _isDataExchangeEnabled = value;
                RaisePropertyChanged("IsDataExchangeEnabled");
            }
        }

        /// <summary>
        /// Saved and NotSaved each call HasChanges afresh on every read, so they reflect the model
        /// at that moment rather than a cached flag.
        /// </summary>
        public bool Saved { get { return !TDeclaration.HasChanges(); } }
        public bool NotSaved { get { return TDeclaration.HasChanges(); } }

        /// <summary>
        /// RepType "1" selects the first label text; any other value, including null, selects the
        /// second.
        /// </summary>
        public string RepresentativeNameTitle { get { return TDeclaration.RepType == "1" ? "Ime i prezime:" : "Naziv:"; } }

        public string FieldDisplayInfo
        {
            get { return _fieldDisplayInfo; }
            set
            {
                _fieldDisplayInfo = value;
                RaisePropertyChanged("FieldDisplayInfo");
            }           
        }

        public bool IsAgreedLocationLocked { get { return !TDeclaration.SimplProcDept; } }
        /// <summary>
        /// RepType "1" locks the representative fields and "2" locks the person representative
        /// fields; any other value leaves both unlocked.
        /// </summary>
        public bool IsRepLocked { get { return TDeclaration.RepType == "1"; } }
        public bool IsPersonRepLocked { get { return TDeclaration.RepType == "2"; } }
        /// <summary>
        /// Locked unless Security is exactly 1, the inverse of IsSecurity.
        /// </summary>
        public bool IsSecurityLocked { get { return TDeclaration.Security != 1; } }
        public bool IsSimplifiedLocked { get { return !TDeclaration.SimplProcDept; } }
        /// <summary>
        /// Editing is allowed only for the three listed StatusID values; every other status makes
        /// CanSave false, and with it every add and delete flag below.
        /// </summary>
        public bool CanSave { get { return TDeclaration.StatusID == "000" || TDeclaration.StatusID == "906" || TDeclaration.StatusID == "013" ; } }
        /// <summary>
        /// Caps the goods items at 999: with 998 items a new one may be added, with 999 it may not.
        /// </summary>
        public bool CanAddNewItem { get { return DeclGoodsItems != null && DeclGoodsItems.Count < 999 && CanSave; } }
        /// <summary>
        /// Deleting needs at least two items, so the last remaining goods item can never be
        /// removed.
        /// </summary>
        public bool CanDeleteItem { get { return DeclGoodsItems != null && DeclGoodsItems.Count > 1 && CanSave; } }
        /// <summary>
        /// CanShowFirst and CanShowPrev use the same test: more than one item and a current
        /// position past the first; with 3 items at position 0 both are false.
        /// </summary>
        public bool CanShowFirst { get { return DeclGoodsItems != null && DeclGoodsItems.Count > 1 && DeclGoodsItems.CurrentPosition > 0; } }
        public bool CanShowPrev { get { return DeclGoodsItems != null && DeclGoodsItems.Count > 1 && DeclGoodsItems.CurrentPosition > 0; } }
        /// <summary>
        /// CanShowNext and CanShowLast need a current position before the last index; with 3 items
        /// at position 2 (Count - 1) both are false, at position 1 both are true.
        /// </summary>
        public bool CanShowNext { get { return DeclGoodsItems != null && DeclGoodsItems.Count > 1 && DeclGoodsItems.CurrentPosition < DeclGoodsItems.Count - 1; } }
        public bool CanShowLast { get { return DeclGoodsItems != null && DeclGoodsItems.Count > 1 && DeclGoodsItems.CurrentPosition < DeclGoodsItems.Count - 1; } }
        /// <summary>
        /// Every per-section add and delete flag from here on returns CanSave unchanged, so
        /// changing StatusID is the only way they change.
        /// </summary>
        public bool CanAddNewCOTransit { get { return CanSave; } }
        public bool CanDeleteCOTransit { get { return CanSave; } }
        public bool CanAddNewSeal { get { return CanSave; } }
        public bool CanDeleteSeal { get { return CanSave; } }
        public bool CanAddItinerary { get { return CanSave; } }
        public bool CanDeleteItinerary { get { return CanSave; } }
        public bool CanAddNewGuarantee { get { return CanSave; } }
        public bool CanDeleteGuarantee { get { return CanSave; } }
        public bool CanAddNewPrevReference { get { return CanSave; } }
        public bool CanDeletePrevReference { get { return CanSave; } }
        public bool CanAddNewDocument { get { return CanSave; } }
        public bool CanDeleteDocument { get { return CanSave; } }
        public bool CanAddSpecMnt { get { return CanSave; } }
        public bool CanDeleteSpecMnt { get { return CanSave; } }
        public bool CanAddNewPackage { get { return CanSave; } }
        public bool CanDeletePackage { get { return CanSave; } }
        public bool CanAddNewContainer { get { return CanSave; } }
        public bool CanDeleteContainer { get { return CanSave; } }
        public bool CanAddNewSGI { get { return CanSave; } }
        public bool CanDeleteSGI { get { return CanSave; } }
        #endregion interface properties

        #region properties

        public Declaration TDeclaration { get; set; }
        
        /// <summary>
        /// Casts the current item of DeclGoodsItems; it yields null when the view has no current
        /// item or that item is not a DeclConsignmentItem, and it needs DeclGoodsItems to be
        /// assigned.
        /// </summary>
        public DeclConsignmentItem CurrentGoodsItem
        {
            get { return DeclGoodsItems.CurrentItem as DeclConsignmentItem; }
        }
        
        public ListCollectionView DeclCOTransits { get; set; }
        
        public ListCollectionView DeclGoodsItems { get; set; }
       
        public ListCollectionView DeclGuarantees { get; set; }
        
        public ListCollectionView DeclInternaries { get; set; }
       
        public ListCollectionView DeclSeals { get; set; }
       
        public ListCollectionView CurrentItemContainers { get; set; }
        
        public ListCollectionView CurrentItemDocuments { get; set; }
        
        public ListCollectionView CurrentItemPackages { get; set; }
       
        public ListCollectionView CurrentItemSGIs { get; set; }
        
        public ListCollectionView CurrentItemSpecMnts { get; set; }
       
        public ListCollectionView CurrentPrevRefs { get; set; }

        /// <summary>
        /// Pass-through pattern used by most properties here: the getter returns "" when
        /// TDeclaration is null, while the setter writes into TDeclaration directly and so requires
        /// it to be assigned.
        /// </summary>
        public string LRN { get { return this.TDeclaration != null ? this.TDeclaration.LRN : ""; } set { this.TDeclaration.LRN = value; RaisePropertyChanged("LRN"); } }

        /// <summary>
        /// Read-only and not raised by any setter in this file, so bindings refresh it only when
        /// notified from elsewhere in the class.
        /// </summary>
        public bool IsRegistered { get { return this.TDeclaration != null && this.TDeclaration.IsRegistered; } }

        public bool FallBack { get { return this.TDeclaration != null && this.TDeclaration.FallBack; } set { this.TDeclaration.FallBack = value; RaisePropertyChanged("FallBack"); } }

        public string MRN { get { return this.TDeclaration != null ? this.TDeclaration.MRN : ""; } set { this.TDeclaration.MRN = value; RaisePropertyChanged("MRN"); } }

        public string DeclarationStatus { get { return this.TDeclaration != null ? this.TDeclaration.StatusID : ""; } set { this.TDeclaration.StatusID = value; RaisePropertyChanged("DeclarationStatus"); } }

        /// <summary>
        /// Held in the view model's own field rather than in TDeclaration, so it is not part of the
        /// declaration data.
        /// </summary>
        public int MessageStatus { get { return this._messageStatus; } set { this._messageStatus = value; RaisePropertyChanged("MessageStatus"); } }

        /// <summary>
        /// Returns the constant 0 whatever the declaration state.
        /// </summary>
        public int StatusCategory { get { return 0; } }

        /// <summary>
        /// The cast to DateTime? gives both branches of the conditional the same nullable type, so
        /// a missing declaration yields null.
        /// </summary>
        public DateTime? IssueDT { get { return this.TDeclaration != null ? this.TDeclaration.IssueDT : (DateTime?)null; } set { this.TDeclaration.IssueDT = value; RaisePropertyChanged("IssueDT"); } }

        /// <summary>
        /// The getter formats the date part as day.month.year, for example 05.03.2021. The setter
        /// appends " 00:00" and parses with TryParse under the current culture; text that fails to
        /// parse leaves DeclDate unchanged and raises no notification.
        /// </summary>
        public string DeclarationDate { get { return this.TDeclaration.DeclDate.Date.ToString("dd.MM.yyyy"); } set { DateTime tmp; if (DateTime.TryParse(value + " 00:00", out tmp)) { this.TDeclaration.DeclDate = tmp; RaisePropertyChanged("DeclarationDate"); } } }

        public string DeclarationPlace { get { return this.TDeclaration != null ? this.TDeclaration.DeclPlace : ""; } set { this.TDeclaration.DeclPlace = value; RaisePropertyChanged("DeclarationPlace"); } }

        public string DeclType { get { return this.TDeclaration != null ? this.TDeclaration.DeclarationType : ""; } set { this.TDeclaration.DeclarationType = value; RaisePropertyChanged("DeclType"); } }

        /// <summary>
        /// Also raises the two lock flags, because IsSimplifiedLocked and IsAgreedLocationLocked
        /// are both computed from SimplProcDept.
        /// </summary>
        public bool SimplProcDept { get { return this.TDeclaration != null && this.TDeclaration.SimplProcDept; } set { this.TDeclaration.SimplProcDept = value; RaisePropertyChanged("SimplProcDept"); RaisePropertyChanged("IsSimplifiedLocked"); RaisePropertyChanged("IsAgreedLocationLocked"); } }

        /// <summary>
        /// Raises CODept as well, since the departure office shown in the view depends on the
        /// simplified procedure id.
        /// </summary>
        public string SimplProcID { get { return this.TDeclaration != null ? this.TDeclaration.SimplProcID : ""; } set { this.TDeclaration.SimplProcID = value; RaisePropertyChanged("SimplProcID"); RaisePropertyChanged("CODept"); } }

        /// <summary>
        /// Derived from SimplProcDept: "P" when set, "" otherwise; it has no setter and raises no
        /// notification of its own.
        /// </summary>
        public string Simplification { get { return this.SimplProcDept ? "P" : ""; } }

        public string RepType { get { return this.TDeclaration != null ? this.TDeclaration.RepType : ""; } set { this.TDeclaration.RepType = value; RaisePropertyChanged("RepType"); } }

        /// <summary>
        /// Raises IsSecurity and SecurityDescr too, since both are computed from Security; a
        /// missing declaration reads as 0.
        /// </summary>
        public int Security { get { return this.TDeclaration != null ? this.TDeclaration.Security : 0; } set { this.TDeclaration.Security = value; RaisePropertyChanged("Security"); RaisePropertyChanged("IsSecurity"); RaisePropertyChanged("SecurityDescr"); } }

        /// <summary>
        /// The nested conditional yields "SIG" only when a declaration exists and Security is 1;
        /// every other case yields "".
        /// </summary>
        public string SecurityDescr { get { return this.TDeclaration != null ? this.TDeclaration.Security == 1 ? "SIG" : "" : ""; } }

        #endregion properties

        #region interface properties

        /// <summary>
        /// The getter always returns false and the setter discards its value, only raising the
        /// notification.
        /// </summary>
        public bool BindIntern { get { return false; } set { RaisePropertyChanged("BindIntern"); } }

        public string BindInternDesc { get { return this.TDeclaration != null ? this.TDeclaration.BindInternDesc : ""; } set { this.TDeclaration.BindInternDesc = value; RaisePropertyChanged("BindInternDesc"); } }

        public string BindInternWaverID { get { return this.TDeclaration != null ? this.TDeclaration.BindInternWaverID : ""; } set { this.TDeclaration.BindInternWaverID = value; RaisePropertyChanged("BindInternWaverID"); } }

        public string NCTSDocLangCode { get { return this.TDeclaration != null ? this.TDeclaration.NCTSDocLangCode : ""; } set { this.TDeclaration.NCTSDocLangCode = value; RaisePropertyChanged("NCTSDocLangCode"); } }

        /// <summary>
        /// Reads the live count of consignment items, or 0 without a declaration.
        /// </summary>
        public int TotalItems
        {
            get { return this.TDeclaration != null ? this.TDeclaration.ConsignmentItems.Count : 0; }
            set
            {
                try
                {
                    // Only a different count triggers AddRemoveItems; with 3 items, setting 3 does
                    // nothing, while setting 5 asks AddRemoveItems(5) to add or remove items.
                    if (value != this.TDeclaration.ConsignmentItems.Count)
                    {
                        // When AddRemoveItems returns false the setter exits without notifying, so
                        // the view re-reads the count it had.
                        if (!AddRemoveItems(value)) return;
                    }
                }
                catch (Exception)
                {
                    // An exception from the count or from AddRemoveItems is swallowed here, and
                    // the notification is skipped as on a false result.
                    return;
                }
                RaisePropertyChanged("TotalItems");
            }
        }

        public int TotalPack
        {
            // Sums NumberOfPackages over every packaging of every item, counting null as 0: items
            // with packagings {2, null} and {3} give 5.
            get { return this.TDeclaration != null ? this.TDeclaration.ConsignmentItems.Sum(i => i.DeclCIPackagings.Sum(p => p.NumberOfPackages ?? 0)) : 0; }
            // The assigned value is ignored, because the total is always computed; the setter only
            // runs ValidatePackages and notifies so the binding re-reads the sum.
            set { ValidatePackages("TotalPack"); RaisePropertyChanged("TotalPack"); }
        }

        public string ComRefNo { get { return this.TDeclaration != null ? this.TDeclaration.RefNoUCR : ""; } set { this.TDeclaration.RefNoUCR = value; RaisePropertyChanged("ComRefNo"); } }

        public string CountryDispatch { get { return this.TDeclaration != null ? this.TDeclaration.CountryDispatch : ""; } set { this.TDeclaration.CountryDispatch = value; RaisePropertyChanged("CountryDispatch"); RaisePropertyChanged("CountryDispatchDescr"); } }

        /// <summary>
        /// Looks up the country whose Code equals the dispatch code and returns its Descr, or ""
        /// when none matches; CountryDestDescr below works the same way.
        /// </summary>
        public string CountryDispatchDescr { get { var country = Velvator.ReferenceData.ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == this.CountryDispatch); return country != null ? country.Descr : ""; } }

        public string CountryDestination { get { return this.TDeclaration != null ? this.TDeclaration.CountryDestination : ""; } set { this.TDeclaration.CountryDestination = value; RaisePropertyChanged("CountryDestination"); RaisePropertyChanged("CountryDestDescr"); } }

        public string CountryDestDescr { get { var country = Velvator.ReferenceData.ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == this.CountryDestination); return country != null ? country.Descr : ""; } }

        /// <summary>
        /// The getter reads DepartureTransport, while the setter writes through
        /// WrittenDepartureTransport; the getter returns "" when either the declaration or
        /// DepartureTransport is null.
        /// </summary>
        public string IdentMeanDept { get { return this.TDeclaration != null && DepartureTransport != null ? DepartureTransport.IDNo : ""; } set { WrittenDepartureTransport.IDNo = value; RaisePropertyChanged("IdentMeanDept"); } }


        /// <summary>
        /// Same read and write split as IdentMeanDept, applied to the nationality of the departure
        /// transport.
        /// </summary>
        public string NationalityMeansDeparture { get { return this.TDeclaration != null && DepartureTransport != null ? DepartureTransport.Nationality : ""; } set { WrittenDepartureTransport.Nationality = value; RaisePropertyChanged("NationalityMeansDeparture"); } }


        /// <summary>
        /// With no declaration the literal false is returned as a bool?; a null Container in the
        /// model passes through unchanged.
        /// </summary>
        public bool? Container { get { return this.TDeclaration != null ? this.TDeclaration.Container : false; } set { this.TDeclaration.Container = value; RaisePropertyChanged("Container"); } }


        /// <summary>
        /// The border transport properties follow the same pattern: read from
        /// ActiveBorderTransport, write through WrittenActiveBorderTransport.
        /// </summary>
        public string IdentityMeansBorder { get { return this.TDeclaration != null && ActiveBorderTransport != null ? ActiveBorderTransport.IDNo : ""; } set { WrittenActiveBorderTransport.IDNo = value; RaisePropertyChanged("IdentityMeansBorder"); } }

        public string NationalityMeansBorder { get { return this.TDeclaration != null && ActiveBorderTransport != null ? ActiveBorderTransport.Nationality : ""; } set { WrittenActiveBorderTransport.Nationality = value; RaisePropertyChanged("NationalityMeansBorder"); } }

        /// <summary>
        /// Unlike the border modes below, a null assigned here is stored as 0 in TranspModeInland.
        /// </summary>
        public int? TransportModeInland { get { return this.TDeclaration != null ? this.TDeclaration.TranspModeInland : 0; } set { this.TDeclaration.TranspModeInland = value ?? 0; RaisePropertyChanged("TransportModeInland"); RaisePropertyChanged("TranspModeInlandDescr"); } }

        /// <summary>
        /// Matches the reference Code against the number's string form, so mode 3 looks up "3"; a
        /// null mode gives "", which matches no code unless one is empty.
        /// </summary>
        public string TranspModeInlandDescr { get { var trafficType = Velvator.ReferenceData.ReferenceDataCatalog.Current.TrafficTypes.FirstOrDefault(c => c.Code == this.TransportModeInland.ToString()); return trafficType != null ? trafficType.Descr : ""; } }

        /// <summary>
        /// Stores null as is, unlike TransportModeInland, and also raises TranspModeBorderDescr so
        /// the description follows the code.
        /// </summary>
        public int? TransportModeBorder { get { return this.TDeclaration != null ? this.TDeclaration.TranspModeBorder : 0; } set { this.TDeclaration.TranspModeBorder = value; RaisePropertyChanged("TransportModeBorder"); RaisePropertyChanged("TranspModeBorderDescr"); } }

        public string TranspModeBorderDescr { get { var trafficType = Velvator.ReferenceData.ReferenceDataCatalog.Current.TrafficTypes.FirstOrDefault(c => c.Code == this.TransportModeBorder.ToString()); return trafficType != null ? trafficType.Descr : ""; } }

        /// <summary>
        /// Same handling as TransportModeBorder, with its description in TranspTypeBorderDescr.
        /// </summary>
        public int? TransportTypeBorder { get { return this.TDeclaration != null ? this.TDeclaration.TranspTypeBorder : 0; } set { this.TDeclaration.TranspTypeBorder = value; RaisePropertyChanged("TransportTypeBorder"); RaisePropertyChanged("TranspTypeBorderDescr"); } }

        public string TranspTypeBorderDescr { get { var trafficType = Velvator.ReferenceData.ReferenceDataCatalog.Current.TrafficTypes.FirstOrDefault(c => c.Code == this.TransportTypeBorder.ToString()); return trafficType != null ? trafficType.Descr : ""; } }

        /// <summary>
        /// The reference number is read from and written to the active border transport, using the
        /// same read and write split as IdentityMeansBorder.
        /// </summary>
        public string ConvRefNo { get { return this.TDeclaration != null && ActiveBorderTransport != null ? ActiveBorderTransport.RefNo : ""; } set { WrittenActiveBorderTransport.RefNo = value; RaisePropertyChanged("ConvRefNo"); } }

        public string LoadingPlace { get { return this.TDeclaration != null ? this.TDeclaration.LoadingPlace : ""; } set { this.TDeclaration.LoadingPlace = value; RaisePropertyChanged("LoadingPlace"); } }

        public string UnloadingPlace { get { return this.TDeclaration != null ? this.TDeclaration.UnloadingPlace : ""; } set { this.TDeclaration.UnloadingPlace = value; RaisePropertyChanged("UnloadingPlace"); } }

        public string AgreedLocCode { get { return this.TDeclaration != null ? this.TDeclaration.AgreedLocCode : ""; } set { this.TDeclaration.AgreedLocCode = value; RaisePropertyChanged("AgreedLocCode"); } }

        public string AgreedLocation { get { return this.TDeclaration != null ? this.TDeclaration.AgreedLocation : ""; } set { this.TDeclaration.AgreedLocation = value; RaisePropertyChanged("AgreedLocation"); } }

        public string AuthLocation
        {
            get { return this.TDeclaration != null ? this.TDeclaration.AuthLocation : ""; }
            // Validates both AuthLocation and CODept before raising either notification, so the
            // view sees errors that match the new value.
            set { this.TDeclaration.AuthLocation = value; ValidateAuthPlace("AuthLocation"); ValidateAuthPlace("CODept"); RaisePropertyChanged("AuthLocation"); RaisePropertyChanged("CODept"); }
        }

        /// <summary>
        /// A 5-character value gets the "RS0" prefix, so "12345" is stored as "RS012345", while
        /// longer codes are kept unchanged. A non-empty value also copies the stored code into
        /// CODeparture, which is why CODept and its description are raised along with the subplace
        /// names.
        /// </summary>
        public string CustomsSubplace { get { return this.TDeclaration != null ? this.TDeclaration.CustomsSubplace : ""; } set { this.TDeclaration.CustomsSubplace = (value.Length == 5 ? "RS0" + value : value); if (!String.IsNullOrEmpty(value)) { this.TDeclaration.CODeparture = this.TDeclaration.CustomsSubplace; } RaisePropertyChanged("CustomsSubplace"); RaisePropertyChanged("CustomsSubplaceDescr"); RaisePropertyChanged("CODept"); RaisePropertyChanged("CODeptDescr"); } }

        /// <summary>
        /// The lookup uses the stored, possibly prefixed code, so it must equal a reference Code in
        /// full.
        /// </summary>
        public string CustomsSubplaceDescr { get { var customsOffice = Velvator.ReferenceData.ReferenceDataCatalog.Current.CustomsOffices.FirstOrDefault(c => c.Code == this.CustomsSubplace); return customsOffice != null ? customsOffice.Descr : ""; } }

        /// <summary>
        /// Returns zero rather than null when no declaration is loaded.
        /// </summary>
        public decimal? TotalGrossMass
        {
            get { return this.TDeclaration != null ? this.TDeclaration.TotalGrossMass : new decimal(0); }
            // Runs ValidateBruto for both the declaration total and GIGrossMass, because a change
            // to the total can change the validation result for the goods item mass as well.
            set { this.TDeclaration.TotalGrossMass = value; ValidateBruto("TotalGrossMass"); ValidateBruto("GIGrossMass"); RaisePropertyChanged("TotalGrossMass"); }
        }
        #endregion interface properties
    }
}
