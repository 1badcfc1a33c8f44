/*
 * Holds one row linked to a declaration by DID, with office codes, holder and consignee details, a
 * status with its time, and a creation time, plus a list of NCTSMessage children. Each scalar
 * property wraps a private field and reports every assignment through the base OnPropertyChanged,
 * including assignments of an unchanged value. The constructor creates an empty message list,
 * which HasChanges and SetUnchanged iterate without a null check. HasChanges merges the record's
 * own flag with its messages' flags, and SetUnchanged clears both.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velvator.Model
{
    /*CREATE TABLE [DeclNonArrivalInfo]
    (
     [NAIID] Int IDENTITY(1,1) NOT NULL,
     [DID] Int NOT NULL,
     [CreateDT] DateТime NOT NULL,
     [EmpID] NVarChar(20) NULL,
     [StatusID] NChar(40) NULL,
     [StatusDT] DateТime NULL,
     [MRN] NChar(18) NOT NULL,
     [COOfficeActual] Nchar(8) NOT NULL,
     [COEnquiryDeparture] Nchar(8) NOT NULL,
     [HolderID] NVarChar(17) NULL,
     [HolderTIRID] NVarChar(17) NULL,
     [HolderName] NVarChar(50) NULL,
     [HolderStreet] NVarChar(50) NULL,
     [HolderPostCode] NVarChar(10) NULL,
     [HolderCity] NVarChar(35) NULL,
     [HolderCountry] NChar(2) NULL,
     [DeliveryTC11Date] DateТime NULL,
     [Infromation] NVarChar(2) NULL,
     [ConsigneeID] NVarChar(17) NULL,
     [ConsigneeName] NVarChar(50) NULL,
     [ConsigneeStatus] Int NULL,
     [ConsigneeStreet] NVarChar(50) NULL,
     [ConsigneePostCode] NVarChar(10) NULL,
     [ConsigneeCity] NVarChar(35) NULL,
     [ConsigneeCountry] NChar(2) NULL,
     CONSTRAINT [PK_DeclNonArrivalInfo] PRIMARY KEY([NAIID]),
     CONSTRAINT [FK_DeclNonArrivalInfo_Declarations] FOREIGN KEY ([DID])		REFERENCES [Declarations] ([DID]) ON UPDATE NO ACTION ON DELETE NO ACTION)*/

    [Serializable]
    public class DeclNonArrivalInfo : StateTrackingEntity
    {
        private int _nAIID;
        private int _dID;
        /// <summary>
        /// CreateDT and StatusDT are non-nullable, so until they are assigned they hold
        /// DateTime.MinValue instead of null.
        /// </summary>
        private DateTime _createDT;
        private String _empID;
        private String _statusID;
        private DateTime _statusDT;
        private String _mRN;
        private String _cODestinationActual;
        private String _cOEnquiryDeparture;
        private String _holderID;
        private String _holderTIRID;
        private String _holderName;
        private String _holderStreet;
        private String _holderPostCode;
        private String _holderCity;
        private String _holderCountry;
        /// <summary>
        /// DeliveryTC11Date is nullable and stays null until a date is assigned.
        /// </summary>
        private DateTime? _deliveryTC11Date;
        private String _infromation;
        private String _consigneeID;
        private String _consigneeName;
        /// <summary>
        /// ConsigneeStatus is the only nullable integer among the scalar fields, so an unset value
        /// is null, not 0.
        /// </summary>
        private int? _consigneeStatus;
        private String _consigneeStreet;
        private String _consigneePostCode;
        private String _consigneeCity;
        private String _consigneeCountry;

    
        public int NAIID
        {
            get { return _nAIID; }
            set
            {
                _nAIID = value;
                // The field is written before OnPropertyChanged runs, so a handler that reads
                // NAIID already sees the new key.
                OnPropertyChanged("NAIID");
            }
        }
    
        public int DID
        {
            get { return _dID; }
            set
            {
                _dID = value;
                OnPropertyChanged("DID");
            }
        }
    
        public DateTime CreateDT
        {
            get { return _createDT; }
            set
            {
                _createDT = value;
                // Setting CreateDT raises a notification like any other property; nothing here
                // fills it automatically.
                OnPropertyChanged("CreateDT");
            }
        }
    
        public String EmpID
        {
            get { return _empID; }
            set
            {
                _empID = value;
                OnPropertyChanged("EmpID");
            }
        }
    
        /// <summary>
        /// StatusID is a plain string in the model, and nothing here restricts it to known values.
        /// </summary>
        public String StatusID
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
                // StatusDT is set independently of StatusID, and no member keeps the two in step.
                OnPropertyChanged("StatusDT");
            }
        }
    
        public String MRN
        {
            get { return _mRN; }
            set
            {
                _mRN = value;
                OnPropertyChanged("MRN");
            }
        }
    
        /// <summary>
        /// CODestinationActual and COEnquiryDeparture are plain strings, and their setters apply no
        /// format or length check.
        /// </summary>
        public String CODestinationActual
        {
            get { return _cODestinationActual; }
            set
            {
                _cODestinationActual = value;
                OnPropertyChanged("CODestinationActual");
            }
        }
    
        public String COEnquiryDeparture
        {
            get { return _cOEnquiryDeparture; }
            set
            {
                _cOEnquiryDeparture = value;
                OnPropertyChanged("COEnquiryDeparture");
            }
        }
    
        /// <summary>
        /// The holder fields, HolderTIRID included, are independent strings. No member combines
        /// them into an address the way DeclConsignmentItem does for its consignee.
        /// </summary>
        public String HolderID
        {
            get { return _holderID; }
            set
            {
                _holderID = value;
                OnPropertyChanged("HolderID");
            }
        }
    
        public String HolderTIRID
        {
            get { return _holderTIRID; }
            set
            {
                _holderTIRID = value;
                OnPropertyChanged("HolderTIRID");
            }
        }
    
        public String HolderName
        {
            get { return _holderName; }
            set
            {
                _holderName = value;
                OnPropertyChanged("HolderName");
            }
        }
    
        public String HolderStreet
        {
            get { return _holderStreet; }
            set
            {
                _holderStreet = value;
                OnPropertyChanged("HolderStreet");
            }
        }
    
        public String HolderPostCode
        {
            get { return _holderPostCode; }
            set
            {
                _holderPostCode = value;
                OnPropertyChanged("HolderPostCode");
            }
        }
    
        public String HolderCity
        {
            get { return _holderCity; }
            set
            {
                _holderCity = value;
                OnPropertyChanged("HolderCity");
            }
        }
    
        public String HolderCountry
        {
            get { return _holderCountry; }
            set
            {
                _holderCountry = value;
                OnPropertyChanged("HolderCountry");
            }
        }
    
        public DateTime? DeliveryTC11Date
        {
            get { return _deliveryTC11Date; }
            set
            {
                _deliveryTC11Date = value;
                OnPropertyChanged("DeliveryTC11Date");
            }
        }
    
        /// <summary>
        /// Infromation is stored exactly as given, with no validation of its contents.
        /// </summary>
        public String Infromation
        {
            get { return _infromation; }
            set
            {
                _infromation = value;
                OnPropertyChanged("Infromation");
            }
        }
    
        /// <summary>
        /// The consignee fields mirror the holder block, each with its own notification and no
        /// cross-field checks.
        /// </summary>
        public String ConsigneeID
        {
            get { return _consigneeID; }
            set
            {
                _consigneeID = value;
                OnPropertyChanged("ConsigneeID");
            }
        }
    
        public String ConsigneeName
        {
            get { return _consigneeName; }
            set
            {
                _consigneeName = value;
                OnPropertyChanged("ConsigneeName");
            }
        }
    
        public int? ConsigneeStatus
        {
            get { return _consigneeStatus; }
            set
            {
                _consigneeStatus = value;
                OnPropertyChanged("ConsigneeStatus");
            }
        }
    
        public String ConsigneeStreet
        {
            get { return _consigneeStreet; }
            set
            {
                _consigneeStreet = value;
                OnPropertyChanged("ConsigneeStreet");
            }
        }
    
        public String ConsigneePostCode
        {
            get { return _consigneePostCode; }
            set
            {
                _consigneePostCode = value;
                OnPropertyChanged("ConsigneePostCode");
            }
        }
    
        public String ConsigneeCity
        {
            get { return _consigneeCity; }
            set
            {
                _consigneeCity = value;
                OnPropertyChanged("ConsigneeCity");
            }
        }
    
        /// <summary>
        /// ConsigneeCountry is the last scalar; the message list below is the only child collection
        /// this record has.
        /// </summary>
        public String ConsigneeCountry
        {
            get { return _consigneeCountry; }
            set
            {
                _consigneeCountry = value;
                OnPropertyChanged("ConsigneeCountry");
            }
        }

        /// <summary>
        /// Starting the list empty keeps HasChanges and SetUnchanged from hitting null on a new
        /// instance. Assigning null through the public setter would make both throw.
        /// </summary>
        public DeclNonArrivalInfo()
        {
            NCTSMessages = new List<NCTSMessage>();
        }

        public virtual List<NCTSMessage> NCTSMessages { get; set; }

        public override bool HasChanges()
        {
            // The non-short-circuit | scans every message even when the record itself is already
            // changed. Only each message's own IsChanged flag is read.
            return IsChanged | NCTSMessages.Any(p => p.IsChanged);
        }

        public override void SetUnchanged()
        {
            // Assigns false to each message's IsChanged directly instead of calling the message's
            // SetUnchanged, so anything a message tracks beyond its own flag keeps its state.
            IsChanged = false;
            NCTSMessages.ForEach(p => p.IsChanged = false);
        }
    }
}
