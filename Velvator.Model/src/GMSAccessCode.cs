/*
 * Entity for one access code, linked through navigation properties to a GMSACRequest and a
 * GMSGuarantee. It carries a GRN, a primary-code reference, an OUID, a description, a timestamp,
 * an employee, an integer status, an IRCode and an integer ACID. Every setter stores the value and
 * calls the base OnPropertyChanged with the literal property name, so renaming a property means
 * updating that string too. Change tracking covers only this object's own flag; the owning request
 * reaches it through its GMSAccessCodes list.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class GMSAccessCode : StateTrackingEntity
    {
        private string _accessCode;
        private string _gRN;
        private string _aCodePrim;
        private string _oUID;
        private string _descr;
        private DateTime _aCodeDT;
        private string _empID;
        /// <summary>
        /// StatusID here is an int, unlike the string StatusID of GMSACRequest. The codes handled
        /// in GMSACRequest.StatusDescr therefore do not apply to it.
        /// </summary>
        private int _statusID;
        private string _iRCode;
        private string _requestID;
        private int _aCID;

        public string AccessCode
        {
            get { return _accessCode; }
            set
            {
                _accessCode = value;
                OnPropertyChanged("AccessCode");
            }
        }

        public string GRN
        {
            get { return _gRN; }
            set
            {
                _gRN = value;
                OnPropertyChanged("GRN");
            }
        }

        public string ACodePrim
        {
            get { return _aCodePrim; }
            set
            {
                _aCodePrim = value;
                OnPropertyChanged("ACodePrim");
            }
        }

        public string OUID
        {
            get { return _oUID; }
            set
            {
                _oUID = value;
                OnPropertyChanged("OUID");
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

        public DateTime ACodeDT
        {
            get { return _aCodeDT; }
            set
            {
                _aCodeDT = value;
                OnPropertyChanged("ACodeDT");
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

        public int StatusID
        {
            get { return _statusID; }
            set
            {
                _statusID = value;
                OnPropertyChanged("StatusID");
            }
        }

        public string IRCode
        {
            get { return _iRCode; }
            set
            {
                _iRCode = value;
                OnPropertyChanged("IRCode");
            }
        }

        public string RequestID
        {
            get { return _requestID; }
            set
            {
                _requestID = value;
                OnPropertyChanged("RequestID");
            }
        }

        public int ACID
        {
            get { return _aCID; }
            set
            {
                _aCID = value;
                OnPropertyChanged("ACID");
            }
        }

        public override bool HasChanges()
        {
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
        }

        /// <summary>
        /// Back-references to the owning request and guarantee. GMSACRequest.GetSerializerOverrides
        /// marks both XmlIgnore, so XML written with those overrides omits them.
        /// </summary>
        public virtual GMSACRequest GMSACRequest { get; set; }
        public virtual GMSGuarantee GMSGuarantee { get; set; }
    }
}
