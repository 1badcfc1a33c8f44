/*
 * Holds one arrival incident of a declaration as a serializable entity derived from
 * StateTrackingEntity, together with a list of DAIncidentTransportEquip children. Each setter
 * stores its value and then raises OnPropertyChanged with the property's name. The constructor
 * creates an empty child list, so HasChanges and SetUnchanged can walk it without a null check.
 * HasChanges reports a change when this entity's IsChanged flag or any child's flag is set, and
 * SetUnchanged clears all of these flags together, so the incident and its equipment are treated
 * as one unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velvator.Model
{

    /// <summary>
    /// The Serializable attribute lets runtime serialization include the private backing fields,
    /// which hold all of the entity's state.
    /// </summary>
    [System.Serializable()]
    public class DeclarationArrivalIncident : StateTrackingEntity
    {
        
        #region DAIID
        private int _dAIID;

        public int DAIID
        {
            get { return _dAIID; }
            set
            {
                _dAIID = value;
                // OnPropertyChanged receives a literal name, so renaming this property, or any
                // property below, requires changing its string to match.
                OnPropertyChanged("DAIID");
            }
        }
        #endregion

        #region DAID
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
        #endregion

        #region SequenceNumber
        private int _sequenceNumber;

        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set
            {
                _sequenceNumber = value;
                OnPropertyChanged("SequenceNumber");
            }
        }
        #endregion

        #region IncidentCode
        private string _incidentCode;

        public string IncidentCode
        {
            get { return _incidentCode; }
            set
            {
                _incidentCode = value;
                OnPropertyChanged("IncidentCode");
            }
        }
        #endregion

        #region IncidentText
        private string _incidentText;

        public string IncidentText
        {
            get { return _incidentText; }
            set
            {
                _incidentText = value;
                OnPropertyChanged("IncidentText");
            }
        }
        #endregion

        #region EndorsementDate
        /// <summary>
        /// The value is nullable, so an incident with no endorsement keeps null rather than
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _endorsementDate;

        public DateTime? EndorsementDate
        {
            get { return _endorsementDate; }
            set
            {
                _endorsementDate = value;
                OnPropertyChanged("EndorsementDate");
            }
        }
        #endregion

        #region EndorsementAuth
        private string _endorsementAuth;

        public string EndorsementAuth
        {
            get { return _endorsementAuth; }
            set
            {
                _endorsementAuth = value;
                OnPropertyChanged("EndorsementAuth");
            }
        }
        #endregion

        #region EndorsementPlace
        private string _endorsementPlace;

        public string EndorsementPlace
        {
            get { return _endorsementPlace; }
            set
            {
                _endorsementPlace = value;
                OnPropertyChanged("EndorsementPlace");
            }
        }
        #endregion

        #region EndorsementCountry
        private string _endorsementCountry;

        public string EndorsementCountry
        {
            get { return _endorsementCountry; }
            set
            {
                _endorsementCountry = value;
                OnPropertyChanged("EndorsementCountry");
            }
        }
        #endregion

        #region LocationID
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
        #endregion

        #region LocationUNCode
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
        #endregion

        #region LocationCountry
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
        #endregion

        #region LocationLat
        /// <summary>
        /// Latitude and longitude are stored as strings, so this class checks neither their numeric
        /// range nor their format.
        /// </summary>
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
        #endregion

        #region LocationLong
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
        #endregion

        #region LocationEconOp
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
        #endregion

        #region LocationAddress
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
        #endregion

        #region LocationPostCode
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
        #endregion

        #region LocationCity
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
        #endregion

        #region TSContainer
        /// <summary>
        /// A nullable bool has three states: true, false, and null for a value that was not given.
        /// </summary>
        private bool? _tSContainer;

        public bool? TSContainer
        {
            get { return _tSContainer; }
            set
            {
                _tSContainer = value;
                OnPropertyChanged("TSContainer");
            }
        }
        #endregion

        #region TSTransportType
        private string _tSTransportType;

        public string TSTransportType
        {
            get { return _tSTransportType; }
            set
            {
                _tSTransportType = value;
                OnPropertyChanged("TSTransportType");
            }
        }
        #endregion

        #region TSTransportID
        private string _tSTransportID;

        public string TSTransportID
        {
            get { return _tSTransportID; }
            set
            {
                _tSTransportID = value;
                OnPropertyChanged("TSTransportID");
            }
        }
        #endregion

        #region TSNationality
        private string _tSNationality;

        public string TSNationality
        {
            get { return _tSNationality; }
            set
            {
                _tSNationality = value;
                OnPropertyChanged("TSNationality");
            }
        }
        #endregion


        /// <summary>
        /// The list is created before any caller can use it, because HasChanges calls Any on it and
        /// SetUnchanged calls ForEach on it, and both calls throw NullReferenceException on a null
        /// list.
        /// </summary>
        public DeclarationArrivalIncident()
        {
            DAIncidentTransportEquips = new List<DAIncidentTransportEquip>();
        }
        
        /// <summary>
        /// The property is virtual and settable, so a subclass or a loader can replace the list.
        /// Assigning null makes HasChanges and SetUnchanged throw.
        /// </summary>
        public virtual List<DAIncidentTransportEquip> DAIncidentTransportEquips { get; set; }
        
        public override bool HasChanges()
        {
            // The non-short-circuit | evaluates Any even when IsChanged is already true, but the
            // result matches ||. For example, if the own flag is false and one of three children
            // is changed, the result is true. With an empty list, the result equals IsChanged.
            return IsChanged | DAIncidentTransportEquips.Any(p => p.IsChanged);
        }
        public override void SetUnchanged()
        {
          	IsChanged = false;
            // List<T>.ForEach sets each child's IsChanged flag directly instead of calling the
            // child's own SetUnchanged. With an empty list it does nothing.
            DAIncidentTransportEquips.ForEach(p => p.IsChanged = false);
        }
    }
}
