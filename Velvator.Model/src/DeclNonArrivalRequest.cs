/*
 * Holds one request record with two integer ids, a required creation DateTime, three free-text
 * strings, a status string and two optional dates. Each setter stores its value and then calls
 * OnPropertyChanged with the literal property name. HasChanges returns the inherited IsChanged
 * flag, and SetUnchanged clears it.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class DeclNonArrivalRequest : StateTrackingEntity
    {


        public DeclNonArrivalRequest()
        {
        }

        #region private members

        private int _decID;
        private int _dID;
        /// <summary>
        /// CDate is a non-nullable DateTime, so an instance whose CDate was never set reads
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _cDate;
        private string _verdict;
        private string _justification;
        private string _instructions;
        /// <summary>
        /// Despite the ID suffix this is a string, so status values are compared as text.
        /// </summary>
        private string _declStatusID;
        /// <summary>
        /// Both optional dates are nullable, so "not yet set" is null and is distinct from any real
        /// date.
        /// </summary>
        private DateTime? _requestDate;
        private DateTime? _dateLimitResponse;
        #endregion


        public int DecID
        {
            get { return _decID; }
            set
            {
                _decID = value;
                OnPropertyChanged("DecID");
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

        public DateTime CDate
        {
            get { return _cDate; }
            set
            {
                _cDate = value;
                OnPropertyChanged("CDate");
            }
        }

        public string Verdict
        {
            get { return _verdict; }
            set
            {
                _verdict = value;
                OnPropertyChanged("Verdict");
            }
        }

        public string Justification
        {
            get { return _justification; }
            set
            {
                _justification = value;
                OnPropertyChanged("Justification");
            }
        }

        public string Instructions
        {
            get { return _instructions; }
            set
            {
                _instructions = value;
                OnPropertyChanged("Instructions");
            }
        }

        public string DeclStatusID
        {
            get { return _declStatusID; }
            set
            {
                _declStatusID = value;
                OnPropertyChanged("DeclStatusID");
            }
        }

        public DateTime? RequestDate
        {
            get { return _requestDate; }
            set
            {
                _requestDate = value;
                OnPropertyChanged("RequestDate");
            }
        }

        public DateTime? DateLimitResponse
        {
            get { return _dateLimitResponse; }
            set
            {
                // Nothing compares DateLimitResponse with RequestDate, so an earlier limit than
                // the request is stored without complaint.
                _dateLimitResponse = value;
                OnPropertyChanged("DateLimitResponse");
            }
        }


        public override bool HasChanges()
        {
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            // Only this object's flag is cleared, since it has no child collections.
            IsChanged = false;
        }
    }
}
