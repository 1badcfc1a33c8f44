/*
 * Holds one unload record: integer ids including an optional DID, an MRN string, creation, update
 * and status timestamps, status and description strings, optional TIR numbers, destination
 * strings, and optional unload dates and flags. Each setter writes its field and then calls
 * OnPropertyChanged with the literal property name. HasChanges and SetUnchanged read and clear the
 * inherited IsChanged flag. A static helper builds XmlAttributeOverrides that make XmlSerializer
 * skip a member named DeclarationArrival.
 */
using System;
using System.Xml.Serialization;

namespace Velvator.Model
{
    [Serializable]
    public class DeclarationUnload : StateTrackingEntity
    {

        public DeclarationUnload()
        {

        }
        #region private members
        private int _dUID;
        private int _dAID;
        /// <summary>
        /// DID is nullable, while DUID and DAID are plain ints, so only DID can express "no value".
        /// </summary>
        private int? _dID;
        private string _mRN;
        /// <summary>
        /// The three non-nullable DateTime fields read DateTime.MinValue until assigned. Nothing
        /// here fills them automatically on create or update.
        /// </summary>
        private DateTime _createDT;
        private DateTime _updateDT;
        private string _empID;
        private string _statusID;
        private DateTime _statusDT;
        private string _descr;
        /// <summary>
        /// This field backs the ThingsToReport property below, so a search for the property name
        /// will not find the field.
        /// </summary>
        private string _tingsToReport;
        /// <summary>
        /// Both TIR fields are nullable ints, so null means not given and differs from 0.
        /// </summary>
        private int? _tIRVoucherNumber;
        private int? _tIRUnloadingCode;
        private string _cODestinationActual;
        private string _traderDestID;
        private DateTime? _unloadDate;
        /// <summary>
        /// Each bool? flag is three-state: null for unanswered, plus true and false.
        /// </summary>
        private bool? _unloadConfirm;
        private string _unloadingRemark;
        private bool? _unloadingCompletion;
        private DateTime? _tADDeliveryDateTime;
        private bool? _sealsState;
        #endregion


        public int DUID
        {
            get { return _dUID; }
            set
            {
                _dUID = value;
                OnPropertyChanged("DUID");
            }
        }

        public int DAID
        {
            get { return _dAID; }
            set
            {
                _dAID = value;
                OnPropertyChanged("DAID");
            }
        }

        public int? DID
        {
            get { return _dID; }
            set
            {
                _dID = value;
                OnPropertyChanged("DID");
            }
        }

        public string MRN
        {
            get { return _mRN; }
            set
            {
                _mRN = value;
                OnPropertyChanged("MRN");
            }
        }

        public DateTime CreateDT
        {
            get { return _createDT; }
            set
            {
                _createDT = value;
                OnPropertyChanged("CreateDT");
            }
        }

        public DateTime UpdateDT
        {
            get { return _updateDT; }
            set
            {
                _updateDT = value;
                OnPropertyChanged("UpdateDT");
            }
        }

        public string EmpID
        {
            get { return _empID; }
            set
            {
                _empID = value;
                OnPropertyChanged("EmpID");
            }
        }

        public string StatusID
        {
            get { return _statusID; }
            set
            {
                _statusID = value;
                OnPropertyChanged("StatusID");
            }
        }

        public DateTime StatusDT
        {
            get { return _statusDT; }
            set
            {
                _statusDT = value;
                OnPropertyChanged("StatusDT");
            }
        }

        public string Descr
        {
            get { return _descr; }
            set
            {
                _descr = value;
                OnPropertyChanged("Descr");
            }
        }

        public string ThingsToReport
        {
            get { return _tingsToReport; }
            set
            {
                // The event is raised as "ThingsToReport", matching the public property rather
                // than the field.
                _tingsToReport = value;
                OnPropertyChanged("ThingsToReport");
            }
        }

        public int? TIRVoucherNumber
        {
            get { return _tIRVoucherNumber; }
            set
            {
                _tIRVoucherNumber = value;
                OnPropertyChanged("TIRVoucherNumber");
            }
        }

        public int? TIRUnloadingCode
        {
            get { return _tIRUnloadingCode; }
            set
            {
                _tIRUnloadingCode = value;
                OnPropertyChanged("TIRUnloadingCode");
            }
        }

        public string CODestinationActual
        {
            get { return _cODestinationActual; }
            set
            {
                _cODestinationActual = value;
                OnPropertyChanged("CODestinationActual");
            }
        }

        public string TraderDestID
        {
            get { return _traderDestID; }
            set
            {
                _traderDestID = value;
                OnPropertyChanged("TraderDestID");
            }
        }

        public DateTime? UnloadDate
        {
            get { return _unloadDate; }
            set
            {
                _unloadDate = value;
                OnPropertyChanged("UnloadDate");
            }
        }

        public bool? UnloadConfirm
        {
            get { return _unloadConfirm; }
            set
            {
                _unloadConfirm = value;
                OnPropertyChanged("UnloadConfirm");
            }
        }

        public string UnloadingRemark
        {
            get { return _unloadingRemark; }
            set
            {
                _unloadingRemark = value;
                OnPropertyChanged("UnloadingRemark");
            }
        }

        public bool? UnloadingCompletion
        {
            get { return _unloadingCompletion; }
            set
            {
                _unloadingCompletion = value;
                OnPropertyChanged("UnloadingCompletion");
            }
        }

        public DateTime? TADDeliveryDateTime
        {
            get { return _tADDeliveryDateTime; }
            set
            {
                _tADDeliveryDateTime = value;
                OnPropertyChanged("TADDeliveryDateTime");
            }
        }

        public bool? SealsState
        {
            get { return _sealsState; }
            set
            {
                _sealsState = value;
                // As with every setter here, the notification fires after the field is written.
                OnPropertyChanged("SealsState");
            }
        }


        public override bool HasChanges()
        {
            // Only the inherited flag is read here.
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
        }

        /// <summary>
        /// Pass the result to the XmlSerializer constructor that takes XmlAttributeOverrides, so
        /// that serializing DeclarationUnload leaves out DeclarationArrival. Each call returns a
        /// new overrides object.
        /// </summary>
        public static XmlAttributeOverrides GetSerializerOverrides()
        {
            XmlAttributeOverrides attrOverrides = new XmlAttributeOverrides();
            // The override is keyed by declaring type and member name, so it applies only to a
            // member called exactly DeclarationArrival on DeclarationUnload. XmlIgnore = true
            // drops that member both when writing and when reading XML.
            attrOverrides.Add(typeof(DeclarationUnload), "DeclarationArrival", new XmlAttributes() { XmlIgnore = true });
            return attrOverrides;
        }
    }
}
