/*
 * Holds one transit declaration: its header values as properties that store and then raise a
 * change notification, and fifteen lists of child rows that the constructor creates empty.
 * HasChanges combines the inherited IsChanged flag with the HasChanges of every row in every list,
 * and SetUnchanged clears the same set the same way, so the constructor, both methods and the list
 * properties must change together when a list is added. TransportActiveBorder, TransportDeparture
 * and ConsignmentItems are computed from the lists on each read. GetSerializerOverrides supplies
 * what an XmlSerializer needs to leave the change flag out of the XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;
using System.Linq;

namespace Velvator.Model
{
    /// <summary>
    /// Transit declaration (table Declaration) with its child rows. Change tracking covers the
    /// declaration and the direct children in its lists, as in DeclarationArrival.
    /// </summary>
    [Serializable]
    public class Declaration : StateTrackingEntity
    {
        /// <summary>
        /// Creating every list up front lets HasChanges, SetUnchanged, the derived properties and
        /// AddConsignmentItem enumerate the lists of a new declaration without null checks; an
        /// object built this way starts with fifteen empty lists and no house consignment.
        /// </summary>
        public Declaration()
        {
            DeclAdditionalReferences = new List<DeclAdditionalReference>();
            DeclAddSupplyChainActors = new List<DeclAddSupplyChainActor>();
            DeclAddtionalInfoes = new List<DeclAddtionalInfo>();
            DeclActiveBorderTransMeans = new List<DeclActiveBorderTransMean>();
            DeclTransportEqups = new List<DeclTransportEqup>();
            DeclTransportDocuments = new List<DeclTransportDocument>();
            DeclSupportDocuments = new List<DeclSupportDocument>();
            DeclPrevDocuments = new List<DeclPrevDocument>();
            DeclGuarantees = new List<DeclGuarantee>();
            DeclDepartureTransports = new List<DeclDepartureTransport>();
            DeclCountryRoutings = new List<DeclCountryRouting>();
            DeclCOTransits = new List<DeclCOTransit>();
            DeclCOExits = new List<DeclCOExit>();
            DeclAuths = new List<DeclAuth>();
            DeclHouseConsignments = new List<DeclHouseConsignment>();
        }

        /// <summary>
        /// DID is also carried by child rows such as DeclCountryRouting and DeclPrevDocument;
        /// nothing in this class copies it into them, so a row added to a list keeps whatever DID
        /// it was given.
        /// </summary>
        private int _dID;
        public int DID
        {
            get { return _dID; }
            set
            {
                // The setter stores before it notifies, so a listener that reads DID during the
                // notification sees the new value; the notification is raised even when the same
                // value is assigned again, and every property below follows this pattern.
                _dID = value;
                // The property name is passed as a string literal the compiler does not check, so
                // it has to change together with the property when renaming.
                OnPropertyChanged("DID");
            }
        }

        /// <summary>
        /// OUID is a free string here; AllowedOU pairs OUID values with Referat values, but this
        /// class does not consult it.
        /// </summary>
        private string _oUID;
        public string OUID
        {
            get { return _oUID; }
            set
            {
                _oUID = value;
                OnPropertyChanged("OUID");
            }
        }

        /// <summary>
        /// CrtDT and UpdDT are non-nullable, so a new declaration holds DateTime.MinValue in both
        /// until they are assigned; nothing here updates UpdDT when other properties change.
        /// </summary>
        private DateTime _crtDT;
        public DateTime CrtDT
        {
            get { return _crtDT; }
            set
            {
                _crtDT = value;
                OnPropertyChanged("CrtDT");
            }
        }

        private DateTime _updDT;
        public DateTime UpdDT
        {
            get { return _updDT; }
            set
            {
                _updDT = value;
                OnPropertyChanged("UpdDT");
            }
        }

        private string _empID;
        public string EmpID
        {
            get { return _empID; }
            set
            {
                _empID = value;
                OnPropertyChanged("EmpID");
            }
        }

        /// <summary>
        /// StatusID and StatusDT are separate properties; setting one leaves the other as it was.
        /// </summary>
        private string _statusID;
        public string StatusID
        {
            get { return _statusID; }
            set
            {
                _statusID = value;
                OnPropertyChanged("StatusID");
            }
        }

        /// <summary>
        /// StatusDT is non-nullable too; an XmlSerializer writes an unset value as the minimum date
        /// rather than leaving the element out.
        /// </summary>
        private DateTime _statusDT;
        public DateTime StatusDT
        {
            get { return _statusDT; }
            set
            {
                _statusDT = value;
                OnPropertyChanged("StatusDT");
            }
        }

        /// <summary>
        /// LRN and LRNNo are stored separately and nothing here derives one from the other;
        /// LRNBarcode is likewise not refreshed when LRN changes.
        /// </summary>
        private string _lRN;
        public string LRN
        {
            get { return _lRN; }
            set
            {
                _lRN = value;
                OnPropertyChanged("LRN");
            }
        }

        /// <summary>
        /// LRNNo is a non-nullable int and reads 0 until assigned.
        /// </summary>
        private int _lRNNo;
        public int LRNNo
        {
            get { return _lRNNo; }
            set
            {
                _lRNNo = value;
                OnPropertyChanged("LRNNo");
            }
        }

        /// <summary>
        /// FallBack is a plain bool, so it reads false on a new declaration until set.
        /// </summary>
        private bool _fallBack;
        public bool FallBack
        {
            get { return _fallBack; }
            set
            {
                _fallBack = value;
                OnPropertyChanged("FallBack");
            }
        }

        /// <summary>
        /// MRN starts as null; MRNBarcode is an independent property, so changing MRN after the
        /// barcode was set leaves the old barcode in place.
        /// </summary>
        private string _mRN;
        public string MRN
        {
            get { return _mRN; }
            set
            {
                _mRN = value;
                OnPropertyChanged("MRN");
            }
        }

        /// <summary>
        /// The nullable DateTime properties use null for a date not set, unlike DeclDate, CrtDT,
        /// UpdDT and StatusDT, which always hold a value.
        /// </summary>
        private DateTime? _releaseDT;
        public DateTime? ReleaseDT
        {
            get { return _releaseDT; }
            set
            {
                _releaseDT = value;
                OnPropertyChanged("ReleaseDT");
            }
        }

        /// <summary>
        /// IssueDT, AcceptDT and ControlDT are likewise set independently; this class enforces no
        /// order among the dates of a declaration.
        /// </summary>
        private DateTime? _issueDT;
        public DateTime? IssueDT
        {
            get { return _issueDT; }
            set
            {
                _issueDT = value;
                OnPropertyChanged("IssueDT");
            }
        }

        /// <summary>
        /// DeclDate is non-nullable, so a declaration cannot record it as absent; DateTime.MinValue
        /// is what an unset one holds.
        /// </summary>
        private DateTime _declDate;
        public DateTime DeclDate
        {
            get { return _declDate; }
            set
            {
                _declDate = value;
                OnPropertyChanged("DeclDate");
            }
        }

        private DateTime? _acceptDT;
        public DateTime? AcceptDT
        {
            get { return _acceptDT; }
            set
            {
                _acceptDT = value;
                OnPropertyChanged("AcceptDT");
            }
        }

        /// <summary>
        /// AmendmentDT, AmendmentReason and AmendmentType are independent; setting the date does
        /// not fill the others.
        /// </summary>
        private DateTime? _amendmentDT;
        public DateTime? AmendmentDT
        {
            get { return _amendmentDT; }
            set
            {
                _amendmentDT = value;
                OnPropertyChanged("AmendmentDT");
            }
        }

        /// <summary>
        /// AmendmentReason may stay null even when AmendmentDT is set.
        /// </summary>
        private string _amendmentReason;
        public string AmendmentReason
        {
            get { return _amendmentReason; }
            set
            {
                _amendmentReason = value;
                OnPropertyChanged("AmendmentReason");
            }
        }

        /// <summary>
        /// AmendmentType is a bool?, so it has three states; null is distinct from false and code
        /// testing it has to handle both.
        /// </summary>
        private bool? _amendmentType;
        public bool? AmendmentType
        {
            get { return _amendmentType; }
            set
            {
                _amendmentType = value;
                OnPropertyChanged("AmendmentType");
            }
        }

        /// <summary>
        /// CancelDT, CancelReason and CanceledByCustoms are separate values, and CancelTS further
        /// down is yet another nullable date with no link to CancelDT in this class.
        /// </summary>
        private DateTime? _cancelDT;
        public DateTime? CancelDT
        {
            get { return _cancelDT; }
            set
            {
                _cancelDT = value;
                OnPropertyChanged("CancelDT");
            }
        }

        private string _cancelReason;
        public string CancelReason
        {
            get { return _cancelReason; }
            set
            {
                _cancelReason = value;
                OnPropertyChanged("CancelReason");
            }
        }

        private bool? _canceledByCustoms;
        public bool? CanceledByCustoms
        {
            get { return _canceledByCustoms; }
            set
            {
                _canceledByCustoms = value;
                OnPropertyChanged("CanceledByCustoms");
            }
        }

        private DateTime? _controlDT;
        public DateTime? ControlDT
        {
            get { return _controlDT; }
            set
            {
                _controlDT = value;
                OnPropertyChanged("ControlDT");
            }
        }

        /// <summary>
        /// ReleaseRequested and ReleaseRequestDate are set independently; a true flag does not
        /// require a date here.
        /// </summary>
        private bool? _releaseRequested;
        public bool? ReleaseRequested
        {
            get { return _releaseRequested; }
            set
            {
                _releaseRequested = value;
                OnPropertyChanged("ReleaseRequested");
            }
        }

        private DateTime? _releaseRequestDate;
        public DateTime? ReleaseRequestDate
        {
            get { return _releaseRequestDate; }
            set
            {
                _releaseRequestDate = value;
                OnPropertyChanged("ReleaseRequestDate");
            }
        }

        /// <summary>
        /// DeclPlace is a free string, null on a new declaration.
        /// </summary>
        private string _declPlace;
        public string DeclPlace
        {
            get { return _declPlace; }
            set
            {
                _declPlace = value;
                OnPropertyChanged("DeclPlace");
            }
        }

        /// <summary>
        /// DeclarationType and AdditionalDeclarationType are free strings; no code-list check
        /// happens in this class.
        /// </summary>
        private string _declarationType;
        public string DeclarationType
        {
            get { return _declarationType; }
            set
            {
                _declarationType = value;
                OnPropertyChanged("DeclarationType");
            }
        }

        private string _additionalDeclarationType;
        public string AdditionalDeclarationType
        {
            get { return _additionalDeclarationType; }
            set
            {
                _additionalDeclarationType = value;
                OnPropertyChanged("AdditionalDeclarationType");
            }
        }

        /// <summary>
        /// TIRCarnetNumber and TIRValidityDate are independent, and both may be left null.
        /// </summary>
        private string _tIRCarnetNumber;
        public string TIRCarnetNumber
        {
            get { return _tIRCarnetNumber; }
            set
            {
                _tIRCarnetNumber = value;
                OnPropertyChanged("TIRCarnetNumber");
            }
        }

        private DateTime? _tIRValidityDate;
        public DateTime? TIRValidityDate
        {
            get { return _tIRValidityDate; }
            set
            {
                _tIRValidityDate = value;
                OnPropertyChanged("TIRValidityDate");
            }
        }

        /// <summary>
        /// SimplProcDept is a bool and SimplProcID a separate string; neither is checked against
        /// the other.
        /// </summary>
        private bool _simplProcDept;
        public bool SimplProcDept
        {
            get { return _simplProcDept; }
            set
            {
                _simplProcDept = value;
                OnPropertyChanged("SimplProcDept");
            }
        }

        private string _simplProcID;
        public string SimplProcID
        {
            get { return _simplProcID; }
            set
            {
                _simplProcID = value;
                OnPropertyChanged("SimplProcID");
            }
        }

        private string _repType;
        public string RepType
        {
            get { return _repType; }
            set
            {
                _repType = value;
                OnPropertyChanged("RepType");
            }
        }

        /// <summary>
        /// Security is a non-nullable int and reads 0 on a new declaration.
        /// </summary>
        private int _security;
        public int Security
        {
            get { return _security; }
            set
            {
                _security = value;
                OnPropertyChanged("Security");
            }
        }

        /// <summary>
        /// ReducedDatasetIndicator, like the other bool? properties, can be null as well as true or
        /// false.
        /// </summary>
        private bool? _reducedDatasetIndicator;
        public bool? ReducedDatasetIndicator
        {
            get { return _reducedDatasetIndicator; }
            set
            {
                _reducedDatasetIndicator = value;
                OnPropertyChanged("ReducedDatasetIndicator");
            }
        }

        /// <summary>
        /// SpecificCircumstanceIndicator and SpecCircum further down are two separate properties;
        /// setting one does not set the other.
        /// </summary>
        private string _specificCircumstanceIndicator;
        public string SpecificCircumstanceIndicator
        {
            get { return _specificCircumstanceIndicator; }
            set
            {
                _specificCircumstanceIndicator = value;
                OnPropertyChanged("SpecificCircumstanceIndicator");
            }
        }

        /// <summary>
        /// BindingItinerary, BindInternDesc and BindInternWaverID are independent values.
        /// </summary>
        private bool? _bindingItinerary;
        public bool? BindingItinerary
        {
            get { return _bindingItinerary; }
            set
            {
                _bindingItinerary = value;
                OnPropertyChanged("BindingItinerary");
            }
        }

        private string _bindInternDesc;
        public string BindInternDesc
        {
            get { return _bindInternDesc; }
            set
            {
                _bindInternDesc = value;
                OnPropertyChanged("BindInternDesc");
            }
        }

        /// <summary>
        /// LimitDate and DateLimit further down are two distinct nullable dates with nothing
        /// linking them here.
        /// </summary>
        private DateTime? _limitDate;
        public DateTime? LimitDate
        {
            get { return _limitDate; }
            set
            {
                _limitDate = value;
                OnPropertyChanged("LimitDate");
            }
        }

        /// <summary>
        /// NCTSDocLangCode is not checked against any code list here.
        /// </summary>
        private string _nCTSDocLangCode;
        public string NCTSDocLangCode
        {
            get { return _nCTSDocLangCode; }
            set
            {
                _nCTSDocLangCode = value;
                OnPropertyChanged("NCTSDocLangCode");
            }
        }

        /// <summary>
        /// TotalValueOfGoods is stored, not summed from the goods items; it stays null until
        /// assigned, even when ConsignmentItems is not empty.
        /// </summary>
        private decimal? _totalValueOfGoods;
        public decimal? TotalValueOfGoods
        {
            get { return _totalValueOfGoods; }
            set
            {
                _totalValueOfGoods = value;
                OnPropertyChanged("TotalValueOfGoods");
            }
        }

        /// <summary>
        /// CODeparture holds a code; CODepartureName is a separate print-only property that is not
        /// looked up from it here.
        /// </summary>
        private string _cODeparture;
        public string CODeparture
        {
            get { return _cODeparture; }
            set
            {
                _cODeparture = value;
                OnPropertyChanged("CODeparture");
            }
        }

        /// <summary>
        /// CODestination and CODestinationName are independent in the same way.
        /// </summary>
        private string _cODestination;
        public string CODestination
        {
            get { return _cODestination; }
            set
            {
                _cODestination = value;
                OnPropertyChanged("CODestination");
            }
        }

        /// <summary>
        /// The Holder properties are independent strings; none is required or length-limited by
        /// this class.
        /// </summary>
        private string _holderID;
        public string HolderID
        {
            get { return _holderID; }
            set
            {
                _holderID = value;
                OnPropertyChanged("HolderID");
            }
        }

        /// <summary>
        /// HolderTIRID is a separate string from HolderID; neither is derived from the other.
        /// </summary>
        private string _holderTIRID;
        public string HolderTIRID
        {
            get { return _holderTIRID; }
            set
            {
                _holderTIRID = value;
                OnPropertyChanged("HolderTIRID");
            }
        }

        private string _holderName;
        public string HolderName
        {
            get { return _holderName; }
            set
            {
                _holderName = value;
                OnPropertyChanged("HolderName");
            }
        }

        private string _holderStreetAndNumber;
        public string HolderStreetAndNumber
        {
            get { return _holderStreetAndNumber; }
            set
            {
                _holderStreetAndNumber = value;
                OnPropertyChanged("HolderStreetAndNumber");
            }
        }

        private string _holderPostcode;
        public string HolderPostcode
        {
            get { return _holderPostcode; }
            set
            {
                _holderPostcode = value;
                OnPropertyChanged("HolderPostcode");
            }
        }

        private string _holderCity;
        public string HolderCity
        {
            get { return _holderCity; }
            set
            {
                _holderCity = value;
                OnPropertyChanged("HolderCity");
            }
        }

        private string _holderCountry;
        public string HolderCountry
        {
            get { return _holderCountry; }
            set
            {
                _holderCountry = value;
                OnPropertyChanged("HolderCountry");
            }
        }

        /// <summary>
        /// The holder contact fields are independent of the holder address fields and of each
        /// other.
        /// </summary>
        private string _holderContactName;
        public string HolderContactName
        {
            get { return _holderContactName; }
            set
            {
                _holderContactName = value;
                OnPropertyChanged("HolderContactName");
            }
        }

        private string _holderContactPhone;
        public string HolderContactPhone
        {
            get { return _holderContactPhone; }
            set
            {
                _holderContactPhone = value;
                OnPropertyChanged("HolderContactPhone");
            }
        }

        private string _holderEmail;
        public string HolderEmail
        {
            get { return _holderEmail; }
            set
            {
                _holderEmail = value;
                OnPropertyChanged("HolderEmail");
            }
        }

        /// <summary>
        /// RepID, RepType, RepStatus and RepTIN are separate properties; RepStatus is an int? and
        /// may be null while the others are set.
        /// </summary>
        private string _repID;
        public string RepID
        {
            get { return _repID; }
            set
            {
                _repID = value;
                OnPropertyChanged("RepID");
            }
        }

        private int? _repStatus;
        public int? RepStatus
        {
            get { return _repStatus; }
            set
            {
                _repStatus = value;
                OnPropertyChanged("RepStatus");
            }
        }

        private string _repContactName;
        public string RepContactName
        {
            get { return _repContactName; }
            set
            {
                _repContactName = value;
                OnPropertyChanged("RepContactName");
            }
        }

        private string _repContactPhone;
        public string RepContactPhone
        {
            get { return _repContactPhone; }
            set
            {
                _repContactPhone = value;
                OnPropertyChanged("RepContactPhone");
            }
        }

        private string _repContactEmail;
        public string RepContactEmail
        {
            get { return _repContactEmail; }
            set
            {
                _repContactEmail = value;
                OnPropertyChanged("RepContactEmail");
            }
        }

        /// <summary>
        /// CountryDispatch and CountryDestination hold codes; CountryDepartureName and
        /// CountryDestinationName are print-only and not derived from them.
        /// </summary>
        private string _countryDispatch;
        public string CountryDispatch
        {
            get { return _countryDispatch; }
            set
            {
                _countryDispatch = value;
                OnPropertyChanged("CountryDispatch");
            }
        }

        private string _countryDestination;
        public string CountryDestination
        {
            get { return _countryDestination; }
            set
            {
                _countryDestination = value;
                OnPropertyChanged("CountryDestination");
            }
        }

        /// <summary>
        /// Container is a bool? with null distinct from false.
        /// </summary>
        private bool? _container;
        public bool? Container
        {
            get { return _container; }
            set
            {
                _container = value;
                OnPropertyChanged("Container");
            }
        }

        /// <summary>
        /// TranspModeInland is a non-nullable int and reads 0 when unset, while TranspModeBorder
        /// and TranspTypeBorder are int? and read null.
        /// </summary>
        private int _transpModeInland;
        public int TranspModeInland
        {
            get { return _transpModeInland; }
            set
            {
                _transpModeInland = value;
                OnPropertyChanged("TranspModeInland");
            }
        }

        private int? _transpModeBorder;
        public int? TranspModeBorder
        {
            get { return _transpModeBorder; }
            set
            {
                _transpModeBorder = value;
                OnPropertyChanged("TranspModeBorder");
            }
        }

        private int? _transpTypeBorder;
        public int? TranspTypeBorder
        {
            get { return _transpTypeBorder; }
            set
            {
                _transpTypeBorder = value;
                OnPropertyChanged("TranspTypeBorder");
            }
        }

        /// <summary>
        /// TotalGrossMass is stored as given and is not summed from the goods items here.
        /// </summary>
        private decimal? _totalGrossMass;
        public decimal? TotalGrossMass
        {
            get { return _totalGrossMass; }
            set
            {
                _totalGrossMass = value;
                OnPropertyChanged("TotalGrossMass");
            }
        }

        /// <summary>
        /// RefNoUCR is a free string with no length limit in this class.
        /// </summary>
        private string _refNoUCR;
        public string RefNoUCR
        {
            get { return _refNoUCR; }
            set
            {
                _refNoUCR = value;
                OnPropertyChanged("RefNoUCR");
            }
        }

        /// <summary>
        /// The Carrier properties are independent strings with no check in this class.
        /// </summary>
        private string _carrierID;
        public string CarrierID
        {
            get { return _carrierID; }
            set
            {
                _carrierID = value;
                OnPropertyChanged("CarrierID");
            }
        }

        private string _carrierContactName;
        public string CarrierContactName
        {
            get { return _carrierContactName; }
            set
            {
                _carrierContactName = value;
                OnPropertyChanged("CarrierContactName");
            }
        }

        private string _carrierContactPhone;
        public string CarrierContactPhone
        {
            get { return _carrierContactPhone; }
            set
            {
                _carrierContactPhone = value;
                OnPropertyChanged("CarrierContactPhone");
            }
        }

        private string _carrierContactEmail;
        public string CarrierContactEmail
        {
            get { return _carrierContactEmail; }
            set
            {
                _carrierContactEmail = value;
                OnPropertyChanged("CarrierContactEmail");
            }
        }

        /// <summary>
        /// LoadingPlace and UnloadingPlace are separate from the LoadingUNLoCode, LoadingCountry
        /// and LoadingLocation group and its unloading counterpart further down; nothing keeps them
        /// in step.
        /// </summary>
        private string _loadingPlace;
        public string LoadingPlace
        {
            get { return _loadingPlace; }
            set
            {
                _loadingPlace = value;
                OnPropertyChanged("LoadingPlace");
            }
        }

        private string _unloadingPlace;
        public string UnloadingPlace
        {
            get { return _unloadingPlace; }
            set
            {
                _unloadingPlace = value;
                OnPropertyChanged("UnloadingPlace");
            }
        }

        /// <summary>
        /// AgreedLocCode and AgreedLocation are stored separately, so setting the code does not
        /// fill the text, and AuthLocation and CustomsSubplace are independent of both.
        /// </summary>
        private string _agreedLocCode;
        public string AgreedLocCode
        {
            get { return _agreedLocCode; }
            set
            {
                _agreedLocCode = value;
                OnPropertyChanged("AgreedLocCode");
            }
        }

        private string _agreedLocation;
        public string AgreedLocation
        {
            get { return _agreedLocation; }
            set
            {
                _agreedLocation = value;
                OnPropertyChanged("AgreedLocation");
            }
        }

        private string _authLocation;
        public string AuthLocation
        {
            get { return _authLocation; }
            set
            {
                _authLocation = value;
                OnPropertyChanged("AuthLocation");
            }
        }

        private string _customsSubplace;
        public string CustomsSubplace
        {
            get { return _customsSubplace; }
            set
            {
                _customsSubplace = value;
                OnPropertyChanged("CustomsSubplace");
            }
        }

        /// <summary>
        /// EstCustDebt is an int?, so it holds whole numbers only, unlike the decimal? totals.
        /// </summary>
        private int? _estCustDebt;
        public int? EstCustDebt
        {
            get { return _estCustDebt; }
            set
            {
                _estCustDebt = value;
                OnPropertyChanged("EstCustDebt");
            }
        }

        private string _specCircum;
        public string SpecCircum
        {
            get { return _specCircum; }
            set
            {
                _specCircum = value;
                OnPropertyChanged("SpecCircum");
            }
        }

        /// <summary>
        /// TranspChargPay is a string, not a number, and may be null.
        /// </summary>
        private string _transpChargPay;
        public string TranspChargPay
        {
            get { return _transpChargPay; }
            set
            {
                _transpChargPay = value;
                OnPropertyChanged("TranspChargPay");
            }
        }

        /// <summary>
        /// The Consignor and Consignee properties are flat strings on the declaration; nothing here
        /// fills them from an ID.
        /// </summary>
        private string _consignorID;
        public string ConsignorID
        {
            get { return _consignorID; }
            set
            {
                _consignorID = value;
                OnPropertyChanged("ConsignorID");
            }
        }

        private string _consignorName;
        public string ConsignorName
        {
            get { return _consignorName; }
            set
            {
                _consignorName = value;
                OnPropertyChanged("ConsignorName");
            }
        }

        private string _consignorStreet;
        public string ConsignorStreet
        {
            get { return _consignorStreet; }
            set
            {
                _consignorStreet = value;
                OnPropertyChanged("ConsignorStreet");
            }
        }

        private string _consignorPostCode;
        public string ConsignorPostCode
        {
            get { return _consignorPostCode; }
            set
            {
                _consignorPostCode = value;
                OnPropertyChanged("ConsignorPostCode");
            }
        }

        private string _consignorCity;
        public string ConsignorCity
        {
            get { return _consignorCity; }
            set
            {
                _consignorCity = value;
                OnPropertyChanged("ConsignorCity");
            }
        }

        private string _consignorCountry;
        public string ConsignorCountry
        {
            get { return _consignorCountry; }
            set
            {
                _consignorCountry = value;
                OnPropertyChanged("ConsignorCountry");
            }
        }

        private string _consignorContactName;
        public string ConsignorContactName
        {
            get { return _consignorContactName; }
            set
            {
                _consignorContactName = value;
                OnPropertyChanged("ConsignorContactName");
            }
        }

        private string _consignorContactPhone;
        public string ConsignorContactPhone
        {
            get { return _consignorContactPhone; }
            set
            {
                _consignorContactPhone = value;
                OnPropertyChanged("ConsignorContactPhone");
            }
        }

        private string _consignorContactEmail;
        public string ConsignorContactEmail
        {
            get { return _consignorContactEmail; }
            set
            {
                _consignorContactEmail = value;
                OnPropertyChanged("ConsignorContactEmail");
            }
        }

        /// <summary>
        /// ConsigneeID does not fill the consignee name or address properties that follow.
        /// </summary>
        private string _consigneeID;
        public string ConsigneeID
        {
            get { return _consigneeID; }
            set
            {
                _consigneeID = value;
                OnPropertyChanged("ConsigneeID");
            }
        }

        private string _consigneeName;
        public string ConsigneeName
        {
            get { return _consigneeName; }
            set
            {
                _consigneeName = value;
                OnPropertyChanged("ConsigneeName");
            }
        }

        private string _consigneeStreet;
        public string ConsigneeStreet
        {
            get { return _consigneeStreet; }
            set
            {
                _consigneeStreet = value;
                OnPropertyChanged("ConsigneeStreet");
            }
        }

        private string _consigneePostCode;
        public string ConsigneePostCode
        {
            get { return _consigneePostCode; }
            set
            {
                _consigneePostCode = value;
                OnPropertyChanged("ConsigneePostCode");
            }
        }

        private string _consigneeCity;
        public string ConsigneeCity
        {
            get { return _consigneeCity; }
            set
            {
                _consigneeCity = value;
                OnPropertyChanged("ConsigneeCity");
            }
        }

        private string _consigneeCountry;
        public string ConsigneeCountry
        {
            get { return _consigneeCountry; }
            set
            {
                _consigneeCountry = value;
                OnPropertyChanged("ConsigneeCountry");
            }
        }

        /// <summary>
        /// AuthConsigneeTIN is not tied to ConsigneeID by this class.
        /// </summary>
        private string _authConsigneeTIN;
        public string AuthConsigneeTIN
        {
            get { return _authConsigneeTIN; }
            set
            {
                _authConsigneeTIN = value;
                OnPropertyChanged("AuthConsigneeTIN");
            }
        }

        /// <summary>
        /// GuaranteeType is a single string on the declaration, independent of the rows in
        /// DeclGuarantees.
        /// </summary>
        private string _guaranteeType;
        public string GuaranteeType
        {
            get { return _guaranteeType; }
            set
            {
                _guaranteeType = value;
                OnPropertyChanged("GuaranteeType");
            }
        }

        /// <summary>
        /// ControlResultCodeDep is a free string, null until assigned.
        /// </summary>
        private string _controlResultCodeDep;
        public string ControlResultCodeDep
        {
            get { return _controlResultCodeDep; }
            set
            {
                _controlResultCodeDep = value;
                OnPropertyChanged("ControlResultCodeDep");
            }
        }

        private DateTime? _dateLimit;
        public DateTime? DateLimit
        {
            get { return _dateLimit; }
            set
            {
                _dateLimit = value;
                OnPropertyChanged("DateLimit");
            }
        }

        /// <summary>
        /// Descr, PositionMark and Remark are free text with no length limit here.
        /// </summary>
        private string _descr;
        public string Descr
        {
            get { return _descr; }
            set
            {
                _descr = value;
                OnPropertyChanged("Descr");
            }
        }

        private string _positionMark;
        public string PositionMark
        {
            get { return _positionMark; }
            set
            {
                _positionMark = value;
                OnPropertyChanged("PositionMark");
            }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                OnPropertyChanged("Remark");
            }
        }

        /// <summary>
        /// The Location properties form one flat group of strings; none is required here, and
        /// LocationLat and LocationLong are kept as text, not parsed as numbers.
        /// </summary>
        private string _locationType;
        public string LocationType
        {
            get { return _locationType; }
            set
            {
                _locationType = value;
                OnPropertyChanged("LocationType");
            }
        }

        private string _locationID;
        public string LocationID
        {
            get { return _locationID; }
            set
            {
                _locationID = value;
                OnPropertyChanged("LocationID");
            }
        }

        private string _locationAuthNo;
        public string LocationAuthNo
        {
            get { return _locationAuthNo; }
            set
            {
                _locationAuthNo = value;
                OnPropertyChanged("LocationAuthNo");
            }
        }

        private string _locationAdditID;
        public string LocationAdditID
        {
            get { return _locationAdditID; }
            set
            {
                _locationAdditID = value;
                OnPropertyChanged("LocationAdditID");
            }
        }

        private string _locationUNCode;
        public string LocationUNCode
        {
            get { return _locationUNCode; }
            set
            {
                _locationUNCode = value;
                OnPropertyChanged("LocationUNCode");
            }
        }

        private string _locationCO;
        public string LocationCO
        {
            get { return _locationCO; }
            set
            {
                _locationCO = value;
                OnPropertyChanged("LocationCO");
            }
        }

        private string _locationLat;
        public string LocationLat
        {
            get { return _locationLat; }
            set
            {
                _locationLat = value;
                OnPropertyChanged("LocationLat");
            }
        }

        private string _locationLong;
        public string LocationLong
        {
            get { return _locationLong; }
            set
            {
                _locationLong = value;
                OnPropertyChanged("LocationLong");
            }
        }

        private string _locationEconOp;
        public string LocationEconOp
        {
            get { return _locationEconOp; }
            set
            {
                _locationEconOp = value;
                OnPropertyChanged("LocationEconOp");
            }
        }

        private string _locationAddress;
        public string LocationAddress
        {
            get { return _locationAddress; }
            set
            {
                _locationAddress = value;
                OnPropertyChanged("LocationAddress");
            }
        }

        private string _locationPostCode;
        public string LocationPostCode
        {
            get { return _locationPostCode; }
            set
            {
                _locationPostCode = value;
                OnPropertyChanged("LocationPostCode");
            }
        }

        private string _locationCity;
        public string LocationCity
        {
            get { return _locationCity; }
            set
            {
                _locationCity = value;
                OnPropertyChanged("LocationCity");
            }
        }

        private string _locationCountry;
        public string LocationCountry
        {
            get { return _locationCountry; }
            set
            {
                _locationCountry = value;
                OnPropertyChanged("LocationCountry");
            }
        }

        /// <summary>
        /// The LocationPC properties are a second set beside LocationPostCode and LocationCountry;
        /// nothing copies values between the two sets.
        /// </summary>
        private string _locationPCHouseNo;
        public string LocationPCHouseNo
        {
            get { return _locationPCHouseNo; }
            set
            {
                _locationPCHouseNo = value;
                OnPropertyChanged("LocationPCHouseNo");
            }
        }

        private string _locationPCPostCode;
        public string LocationPCPostCode
        {
            get { return _locationPCPostCode; }
            set
            {
                _locationPCPostCode = value;
                OnPropertyChanged("LocationPCPostCode");
            }
        }

        private string _locationPCCountry;
        public string LocationPCCountry
        {
            get { return _locationPCCountry; }
            set
            {
                _locationPCCountry = value;
                OnPropertyChanged("LocationPCCountry");
            }
        }

        /// <summary>
        /// The location contact fields are independent of the holder, representative, carrier and
        /// consignor contact fields.
        /// </summary>
        private string _locationContactName;
        public string LocationContactName
        {
            get { return _locationContactName; }
            set
            {
                _locationContactName = value;
                OnPropertyChanged("LocationContactName");
            }
        }

        private string _locationContactPhone;
        public string LocationContactPhone
        {
            get { return _locationContactPhone; }
            set
            {
                _locationContactPhone = value;
                OnPropertyChanged("LocationContactPhone");
            }
        }

        private string _locationContactEmail;
        public string LocationContactEmail
        {
            get { return _locationContactEmail; }
            set
            {
                _locationContactEmail = value;
                OnPropertyChanged("LocationContactEmail");
            }
        }

        private string _loadingUNLoCode;
        public string LoadingUNLoCode
        {
            get { return _loadingUNLoCode; }
            set
            {
                _loadingUNLoCode = value;
                OnPropertyChanged("LoadingUNLoCode");
            }
        }

        private string _loadingCountry;
        public string LoadingCountry
        {
            get { return _loadingCountry; }
            set
            {
                _loadingCountry = value;
                OnPropertyChanged("LoadingCountry");
            }
        }

        private string _loadingLocation;
        public string LoadingLocation
        {
            get { return _loadingLocation; }
            set
            {
                _loadingLocation = value;
                OnPropertyChanged("LoadingLocation");
            }
        }

        /// <summary>
        /// The three unloading properties mirror the three loading ones and are just as
        /// independent.
        /// </summary>
        private string _unloadingUNLoCode;
        public string UnloadingUNLoCode
        {
            get { return _unloadingUNLoCode; }
            set
            {
                _unloadingUNLoCode = value;
                OnPropertyChanged("UnloadingUNLoCode");
            }
        }

        private string _unloadingCountry;
        public string UnloadingCountry
        {
            get { return _unloadingCountry; }
            set
            {
                _unloadingCountry = value;
                OnPropertyChanged("UnloadingCountry");
            }
        }

        private string _unloadingLocation;
        public string UnloadingLocation
        {
            get { return _unloadingLocation; }
            set
            {
                _unloadingLocation = value;
                OnPropertyChanged("UnloadingLocation");
            }
        }

        private string _methodOfPayment;
        public string MethodOfPayment
        {
            get { return _methodOfPayment; }
            set
            {
                _methodOfPayment = value;
                OnPropertyChanged("MethodOfPayment");
            }
        }

        /// <summary>
        /// ScenarioID is a Guid? and null until assigned.
        /// </summary>
        private Guid? _scenarioID;
        public Guid? ScenarioID
        {
            get { return _scenarioID; }
            set
            {
                _scenarioID = value;
                OnPropertyChanged("ScenarioID");
            }
        }

        private string _repTIN;
        public string RepTIN
        {
            get { return _repTIN; }
            set
            {
                _repTIN = value;
                OnPropertyChanged("RepTIN");
            }
        }

        /// <summary>
        /// RefDocNo is not linked to DeclPrevDocuments or any other child list.
        /// </summary>
        private string _refDocNo;
        public string RefDocNo
        {
            get { return _refDocNo; }
            set
            {
                _refDocNo = value;
                OnPropertyChanged("RefDocNo");
            }
        }

        /// <summary>
        /// WriteOffDate, CancelTS, RgstTS, DiscrpDT and AmdTS are nullable dates with no rule
        /// linking them in this class.
        /// </summary>
        private DateTime? _writeOffDate;
        public DateTime? WriteOffDate
        {
            get { return _writeOffDate; }
            set
            {
                _writeOffDate = value;
                OnPropertyChanged("WriteOffDate");
            }
        }

        private DateTime? _cancelTS;
        public DateTime? CancelTS
        {
            get { return _cancelTS; }
            set
            {
                _cancelTS = value;
                OnPropertyChanged("CancelTS");
            }
        }

        private DateTime? _rgstTS;
        public DateTime? RgstTS
        {
            get { return _rgstTS; }
            set
            {
                _rgstTS = value;
                OnPropertyChanged("RgstTS");
            }
        }

        private DateTime? _discrpDT;
        public DateTime? DiscrpDT
        {
            get { return _discrpDT; }
            set
            {
                _discrpDT = value;
                OnPropertyChanged("DiscrpDT");
            }
        }

        private DateTime? _amdTS;
        public DateTime? AmdTS
        {
            get { return _amdTS; }
            set
            {
                _amdTS = value;
                OnPropertyChanged("AmdTS");
            }
        }

        /// <summary>
        /// IsRegistered is a plain bool; it is not derived from RgstTS, so the two can disagree if
        /// only one is set.
        /// </summary>
        private bool _isRegistered;
        public bool IsRegistered
        {
            get { return _isRegistered; }
            set
            {
                _isRegistered = value;
                OnPropertyChanged("IsRegistered");
            }
        }

        /// <summary>
        /// BindInternWaverID is a string kept apart from BindInternDesc.
        /// </summary>
        private string _bindInternWaverID;
        public string BindInternWaverID
        {
            get { return _bindInternWaverID; }
            set
            {
                _bindInternWaverID = value;
                OnPropertyChanged("BindInternWaverID");
            }
        }

        /// <summary>
        /// The Transporter and InvoicingParty pairs are free strings with no check here.
        /// </summary>
        private string _transporterTIN;
        public string TransporterTIN
        {
            get { return _transporterTIN; }
            set
            {
                _transporterTIN = value;
                OnPropertyChanged("TransporterTIN");
            }
        }

        private string _transporterName;
        public string TransporterName
        {
            get { return _transporterName; }
            set
            {
                _transporterName = value;
                OnPropertyChanged("TransporterName");
            }
        }

        private string _invoicingPartyTIN;
        public string InvoicingPartyTIN
        {
            get { return _invoicingPartyTIN; }
            set
            {
                _invoicingPartyTIN = value;
                OnPropertyChanged("InvoicingPartyTIN");
            }
        }

        private string _invoicingPartyName;
        public string InvoicingPartyName
        {
            get { return _invoicingPartyName; }
            set
            {
                _invoicingPartyName = value;
                OnPropertyChanged("InvoicingPartyName");
            }
        }

        /// <summary>
        /// Child rows of the declaration, linked by DID. The lists are created in the constructor; assigning
        /// null to one makes HasChanges and SetUnchanged throw.
        /// </summary>
        public virtual List<DeclAdditionalReference> DeclAdditionalReferences { get; set; }
        /// <summary>
        /// virtual lets Entity Framework override the collections when it creates proxies for lazy
        /// loading or change tracking.
        /// </summary>
        public virtual List<DeclAddSupplyChainActor> DeclAddSupplyChainActors { get; set; }
        public virtual List<DeclAddtionalInfo> DeclAddtionalInfoes { get; set; }
        /// <summary>
        /// DeclActiveBorderTransMeans is read by TransportActiveBorder and DeclDepartureTransports
        /// by TransportDeparture, each in SequenceNumber order on every read.
        /// </summary>
        public virtual List<DeclActiveBorderTransMean> DeclActiveBorderTransMeans { get; set; }
        public virtual List<DeclTransportEqup> DeclTransportEqups { get; set; }
        public virtual List<DeclTransportDocument> DeclTransportDocuments { get; set; }
        public virtual List<DeclSupportDocument> DeclSupportDocuments { get; set; }
        /// <summary>
        /// DeclPrevDocuments and DeclCountryRoutings hold DeclPrevDocument and DeclCountryRouting
        /// rows, whose HasChanges reports their own flag alone.
        /// </summary>
        public virtual List<DeclPrevDocument> DeclPrevDocuments { get; set; }
        public virtual List<DeclGuarantee> DeclGuarantees { get; set; }
        public virtual List<DeclDepartureTransport> DeclDepartureTransports { get; set; }
        public virtual List<DeclCountryRouting> DeclCountryRoutings { get; set; }
        public virtual List<DeclCOTransit> DeclCOTransits { get; set; }
        public virtual List<DeclCOExit> DeclCOExits { get; set; }
        public virtual List<DeclAuth> DeclAuths { get; set; }
        /// <summary>
        /// ConsignmentItems and AddConsignmentItem work through DeclHouseConsignments; goods items
        /// live only in the house consignments' own DeclConsignmentItems lists.
        /// </summary>
        public virtual List<DeclHouseConsignment> DeclHouseConsignments { get; set; }

        /// <summary>
        /// Asks each child for its own HasChanges, so an edited goods item of a house consignment
        /// counts as a change of the declaration.
        /// </summary>
        public override bool HasChanges()
        {
            // The single | evaluates every operand, so all fifteen lists are asked even when
            // IsChanged is already true; within one list Any stops at the first row that reports a
            // change. Only rows still in the lists are asked, so a row taken out of a list is not
            // seen here, and an empty list contributes false. Example: IsChanged false, every list
            // empty except DeclPrevDocuments with one row whose IsChanged is true, gives true.
            return IsChanged
                | DeclAdditionalReferences.Any(p => p.HasChanges())
                | DeclAddSupplyChainActors.Any(p => p.HasChanges())
                | DeclAddtionalInfoes.Any(p => p.HasChanges())
                | DeclActiveBorderTransMeans.Any(p => p.HasChanges())
                | DeclTransportEqups.Any(p => p.HasChanges())
                | DeclTransportDocuments.Any(p => p.HasChanges())
                | DeclSupportDocuments.Any(p => p.HasChanges())
                | DeclPrevDocuments.Any(p => p.HasChanges())
                | DeclGuarantees.Any(p => p.HasChanges())
                | DeclDepartureTransports.Any(p => p.HasChanges())
                | DeclCountryRoutings.Any(p => p.HasChanges())
                | DeclCOTransits.Any(p => p.HasChanges())
                | DeclCOExits.Any(p => p.HasChanges())
                | DeclAuths.Any(p => p.HasChanges())
                | DeclHouseConsignments.Any(p => p.HasChanges());
        }

        /// <summary>
        /// Clears this declaration's flag, then calls SetUnchanged on each row of the same fifteen
        /// lists HasChanges reads, so afterwards HasChanges returns false as long as each row's
        /// SetUnchanged clears what its HasChanges reads, as DeclCountryRouting and
        /// DeclPrevDocument do. List.ForEach throws if a list is modified while it runs.
        /// </summary>
        public override void SetUnchanged()
        {
            // Nothing below reads the own flag, so clearing it first does not change the result.
            IsChanged = false;
            DeclAdditionalReferences.ForEach(p => p.SetUnchanged());
            DeclAddSupplyChainActors.ForEach(p => p.SetUnchanged());
            DeclAddtionalInfoes.ForEach(p => p.SetUnchanged());
            DeclActiveBorderTransMeans.ForEach(p => p.SetUnchanged());
            DeclTransportEqups.ForEach(p => p.SetUnchanged());
            DeclTransportDocuments.ForEach(p => p.SetUnchanged());
            DeclSupportDocuments.ForEach(p => p.SetUnchanged());
            DeclPrevDocuments.ForEach(p => p.SetUnchanged());
            DeclGuarantees.ForEach(p => p.SetUnchanged());
            DeclDepartureTransports.ForEach(p => p.SetUnchanged());
            DeclCountryRoutings.ForEach(p => p.SetUnchanged());
            DeclCOTransits.ForEach(p => p.SetUnchanged());
            DeclCOExits.ForEach(p => p.SetUnchanged());
            DeclAuths.ForEach(p => p.SetUnchanged());
            DeclHouseConsignments.ForEach(p => p.SetUnchanged());
        }

        /// <summary>
        /// Active border means of transport as printed: "IDNo Nationality" of each, joined by ", ".
        /// Derived from DeclActiveBorderTransMeans, not stored.
        /// </summary>
        [NotMapped]
        [XmlIgnore]
        public string TransportActiveBorder
        {
            // OrderBy is stable, so rows with equal SequenceNumber keep their list order; a null
            // IDNo or Nationality concatenates as empty and Trim drops the lone space, while
            // spaces inside a value stay. Example: rows {2, X1, AA} and {1, null, BB} give BB, X1
            // AA. An empty list gives an empty string, and a row with both values null contributes
            // an empty entry between separators.
            get { return string.Join(", ", DeclActiveBorderTransMeans.OrderBy(t => t.SequenceNumber).Select(t => (t.IDNo + " " + t.Nationality).Trim())); }
        }

        /// <summary>
        /// Departure means of transport as printed, in the same form as TransportActiveBorder.
        /// </summary>
        [NotMapped]
        [XmlIgnore]
        public string TransportDeparture
        {
            // Recomputed on each read, so it follows edits to DeclDepartureTransports at once;
            // with a single row whose IDNo and Nationality are both null it returns an empty
            // string, the same as with no rows.
            get { return string.Join(", ", DeclDepartureTransports.OrderBy(t => t.SequenceNumber).Select(t => (t.IDNo + " " + t.Nationality).Trim())); }
        }

        /// <summary>
        /// Print data, not stored: the barcodes of the MRN and LRN and the names of the offices
        /// and countries, set before the declaration is printed (as on DeclConsignmentItem).
        /// </summary>
        [NotMapped]
        [XmlIgnore]
        public byte[] MRNBarcode { get; set; }

        /// <summary>
        /// NotMapped keeps Entity Framework from expecting a column and XmlIgnore keeps the value
        /// out of the XML, so a declaration read back through the serializer or loaded from the
        /// database has these print properties null until they are set again.
        /// </summary>
        [NotMapped]
        [XmlIgnore]
        public byte[] LRNBarcode { get; set; }

        [NotMapped]
        [XmlIgnore]
        public string CODepartureName { get; set; }

        [NotMapped]
        [XmlIgnore]
        public string CODestinationName { get; set; }

        [NotMapped]
        [XmlIgnore]
        public string CountryDepartureName { get; set; }

        [NotMapped]
        [XmlIgnore]
        public string CountryDestinationName { get; set; }

        /// <summary>
        /// The goods items of all house consignments in their order (derived, not stored): the
        /// declaration's goods items as the older screens and reports read them.
        /// </summary>
        [NotMapped]
        [XmlIgnore]
        public List<DeclConsignmentItem> ConsignmentItems
        {
            // Houses are sorted by SequenceNumber and, within each house, items by GoodsItemNo,
            // then flattened into a new list on every read. Example: house 2 with item 1 and house
            // 1 with items 3 and 1 give house 1 item 1, house 1 item 3, house 2 item 1. Adding to
            // or removing from the returned list changes no house consignment; AddConsignmentItem
            // is the way to add one.
            get { return DeclHouseConsignments.OrderBy(h => h.SequenceNumber).SelectMany(h => h.DeclConsignmentItems.OrderBy(i => i.GoodsItemNo)).ToList(); }
        }

        /// <summary>
        /// Adds a goods item to the last house consignment, making the first one when there is none.
        /// </summary>
        public void AddConsignmentItem(DeclConsignmentItem item)
        {
            // With no house consignment yet, a first one is created with SequenceNumber 1 and its
            // other properties at their defaults.
            if (DeclHouseConsignments.Count == 0)
            {
                DeclHouseConsignments.Add(new DeclHouseConsignment { SequenceNumber = 1 });
            }
            // Last() is the last house in list order, which need not be the one with the highest
            // SequenceNumber. The item's GoodsItemNo is not assigned here, and since
            // ConsignmentItems reads GoodsItemNo of every item, the item must not be null.
            DeclHouseConsignments.Last().DeclConsignmentItems.Add(item);
        }

        /// <summary>
        /// Overrides for the XmlSerializer that writes and reads a declaration (exported file and
        /// the message data sent to the gateway): the change-tracking flag of the declaration and
        /// of its child rows is state of this program, not data of the declaration, and is left out.
        /// </summary>
        public static XmlAttributeOverrides GetSerializerOverrides()
        {
            // A new overrides object is built on every call, and it only takes effect when passed
            // to the XmlSerializer constructor; a serializer built without it writes IsChanged
            // and, when reading, sets it from the XML. The framework caches generated serializers
            // only for the simpler constructors, so each XmlSerializer built with overrides
            // generates its own assembly.
            XmlAttributeOverrides overrides = new XmlAttributeOverrides();
            // The entry is keyed on StateTrackingEntity rather than on each derived type such as
            // Declaration, DeclCountryRouting or DeclPrevDocument; the member is named by a
            // string, so it must match the property name exactly.
            overrides.Add(typeof(StateTrackingEntity), "IsChanged", new XmlAttributes() { XmlIgnore = true });
            return overrides;
        }
    }
}
