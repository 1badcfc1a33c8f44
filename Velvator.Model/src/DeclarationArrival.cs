/*
 * Arrival record for a declaration, made of notifying properties for identity, status, location,
 * control and rejection data, plus four child lists and an Employee reference. The constructor
 * creates the four lists so HasChanges and SetUnchanged can walk them. HasChanges ORs this
 * object's IsChanged with the IsChanged flag of every item in those lists, and SetUnchanged clears
 * the same flags. GetSerializerOverrides builds XmlSerializer overrides that drop one member of
 * DAIncidentTransportEquip from XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Velvator.Model
{
    [Serializable]
    public class DeclarationArrival : StateTrackingEntity
    {
        /// <summary>
        /// All four lists must be non-null before HasChanges or SetUnchanged runs; a list replaced
        /// with null makes Any throw ArgumentNullException and ForEach throw
        /// NullReferenceException. Employee is left null here, and neither change method reads it.
        /// </summary>
        public DeclarationArrival()
        {
            DeclarationUnloads = new List<DeclarationUnload>();
            NCTSMessages = new List<NCTSMessage>();
            DAAuthorisations = new List<DAAuthorisation>();
            DeclarationArrivalIncidents = new List<DeclarationArrivalIncident>();
        }

        #region Primitive Properties

        /// <summary>
        /// Every setter in this class stores the value and calls OnPropertyChanged even when the
        /// new value equals the old one; nothing is validated or trimmed.
        /// </summary>
        private int _dAID;
        public int DAID
        {
            get { return _dAID; }
            set
            {
                _dAID = value;
                OnPropertyChanged("DAID");
            }
        }

        /// <summary>
        /// DID is nullable, so an arrival can carry no DID at all, unlike the non-nullable DAID.
        /// </summary>
        private int? _dID;
        public int? DID
        {
            get { return _dID; }
            set
            {
                _dID = value;
                OnPropertyChanged("DID");
            }
        }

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
        /// CreateDT, UpdateDT and StatusDT are non-nullable DateTime, so an instance that never
        /// assigned them holds DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _createDT;
        public DateTime CreateDT
        {
            get { return _createDT; }
            set
            {
                _createDT = value;
                OnPropertyChanged("CreateDT");
            }
        }

        private DateTime _updateDT;
        public DateTime UpdateDT
        {
            get { return _updateDT; }
            set
            {
                _updateDT = value;
                OnPropertyChanged("UpdateDT");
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
        /// StatusID and StatusDT are set separately; nothing here updates StatusDT when StatusID
        /// changes, so a caller that changes the status must set both.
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

        private string _identityMeansArrival;
        public string IdentityMeansArrival
        {
            get { return _identityMeansArrival; }
            set
            {
                _identityMeansArrival = value;
                OnPropertyChanged("IdentityMeansArrival");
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
        /// Nullable dates such as ArrNotificationDate, ControlNotificationDate and RejectDate use
        /// null for no value, unlike CreateDT and UpdateDT.
        /// </summary>
        private DateTime? _arrNotificationDate;
        public DateTime? ArrNotificationDate
        {
            get { return _arrNotificationDate; }
            set
            {
                _arrNotificationDate = value;
                OnPropertyChanged("ArrNotificationDate");
            }
        }

        /// <summary>
        /// The nullable bool flags SimplifideProcedure and Incindent have three states: true, false
        /// and null. Null is distinct from false, so code reading them has to handle the unset
        /// case.
        /// </summary>
        private bool? _simplifideProcedure;
        public bool? SimplifideProcedure
        {
            get { return _simplifideProcedure; }
            set
            {
                _simplifideProcedure = value;
                OnPropertyChanged("SimplifideProcedure");
            }
        }

        private bool? _incindent;
        public bool? Incindent
        {
            get { return _incindent; }
            set
            {
                _incindent = value;
                OnPropertyChanged("Incindent");
            }
        }

        /// <summary>
        /// SimpProcID is stored independently of SimplifideProcedure; the setters don't keep the
        /// two consistent.
        /// </summary>
        private string _simpProcID;
        public string SimpProcID
        {
            get { return _simpProcID; }
            set
            {
                _simpProcID = value;
                OnPropertyChanged("SimpProcID");
            }
        }

        /// <summary>
        /// ScenarioID is a nullable Guid here, while MessageParticipant.ScenarioID is non-nullable.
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

        private string _cODestinationActual;
        public string CODestinationActual
        {
            get { return _cODestinationActual; }
            set
            {
                _cODestinationActual = value;
                OnPropertyChanged("CODestinationActual");
            }
        }

        private string _traderID;
        public string TraderID
        {
            get { return _traderID; }
            set
            {
                _traderID = value;
                OnPropertyChanged("TraderID");
            }
        }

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
        /// The Location fields are independent strings, and this class requires none of them.
        /// LocationLat and LocationLong are strings too, so no numeric parsing or range check on
        /// coordinates happens here.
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
        /// LocationPCHouseNo, LocationPCPostCode and LocationPCCountry are a separate set from
        /// LocationPostCode and LocationCountry, and each keeps its own value.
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

        private DateTime? _controlNotificationDate;
        public DateTime? ControlNotificationDate
        {
            get { return _controlNotificationDate; }
            set
            {
                _controlNotificationDate = value;
                OnPropertyChanged("ControlNotificationDate");
            }
        }

        /// <summary>
        /// ControlType and RejectCode are nullable ints with no allowed range enforced here, so any
        /// int, including zero and negatives, is accepted.
        /// </summary>
        private int? _controlType;
        public int? ControlType
        {
            get { return _controlType; }
            set
            {
                _controlType = value;
                OnPropertyChanged("ControlType");
            }
        }

        private string _controlText;
        public string ControlText
        {
            get { return _controlText; }
            set
            {
                _controlText = value;
                OnPropertyChanged("ControlText");
            }
        }

        /// <summary>
        /// RejectType is a string while RejectCode is an int?. The four Reject fields are set one
        /// by one, and nothing requires them to be filled together.
        /// </summary>
        private string _rejectType;
        public string RejectType
        {
            get { return _rejectType; }
            set
            {
                _rejectType = value;
                OnPropertyChanged("RejectType");
            }
        }

        private DateTime? _rejectDate;
        public DateTime? RejectDate
        {
            get { return _rejectDate; }
            set
            {
                _rejectDate = value;
                OnPropertyChanged("RejectDate");
            }
        }

        private int? _rejectCode;
        public int? RejectCode
        {
            get { return _rejectCode; }
            set
            {
                _rejectCode = value;
                OnPropertyChanged("RejectCode");
            }
        }

        private string _rejectReason;
        public string RejectReason
        {
            get { return _rejectReason; }
            set
            {
                _rejectReason = value;
                OnPropertyChanged("RejectReason");
            }
        }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// Virtual navigation properties let Entity Framework substitute lazy-loading proxies when
        /// that is enabled. Changes on Employee are not looked at by HasChanges.
        /// </summary>
        public virtual Employee Employee
        {
            get;
            set;
        }

        /// <summary>
        /// The child lists are plain List&lt;T&gt;, so adding or removing items raises no
        /// notification and doesn't set IsChanged. HasChanges only sees items whose own IsChanged
        /// is true, so removing a changed item also hides its change.
        /// </summary>
        public virtual List<DeclarationUnload> DeclarationUnloads
        {
            get;
            set;
        }

        public virtual List<NCTSMessage> NCTSMessages
        {
            get;
            set;
        }

        public virtual List<DAAuthorisation> DAAuthorisations
        {
            get;
            set;
        }

        public virtual List<DeclarationArrivalIncident> DeclarationArrivalIncidents
        {
            get;
            set;
        }

        #endregion

        public override bool HasChanges()
        {
            // The | operator evaluates every Any call even after a true is found; the result
            // equals ||. For example, IsChanged false, no changed unloads and one changed
            // NCTSMessage gives true. Only direct children are checked, not their own children.
            return IsChanged
                | DeclarationUnloads.Any(p => p.IsChanged)
                | NCTSMessages.Any(p => p.IsChanged)
                | DAAuthorisations.Any(p => p.IsChanged)
                | DeclarationArrivalIncidents.Any(p => p.IsChanged);
            }

        public override void SetUnchanged()
        {
            // Clears IsChanged on this object and on each item of the four lists by direct
            // assignment, not by calling the children's SetUnchanged, so state below the children
            // is left as it is.
            IsChanged = false;
            DeclarationUnloads.ForEach(p => p.IsChanged = false);
            NCTSMessages.ForEach(p => p.IsChanged = false);
            DAAuthorisations.ForEach(p => p.IsChanged = false);
            DeclarationArrivalIncidents.ForEach(p => p.IsChanged = false);
        }


        /// <summary>
        /// Returns a new XmlAttributeOverrides on each call. It only has effect when passed to an
        /// XmlSerializer constructor; a serializer built without it still handles that member.
        /// </summary>
        public static XmlAttributeOverrides GetSerializerOverrides()
        {
            var xsvc = new XmlAttributeOverrides();
            // Marks the DeclarationArrival member of DAIncidentTransportEquip as XmlIgnore, so XML
            // written with these overrides omits it and XML read with them leaves it unset.
            xsvc.Add(typeof(DAIncidentTransportEquip), "DeclarationArrival",
            new XmlAttributes() { XmlIgnore = true });
            return xsvc;
        }
    }
}
