/*
 * Holds one departure transport record: DTMID, DID, a sequence number, an integer
 * TransportMeansType, an IDNo string and a nationality string. Each setter stores its value and
 * then calls OnPropertyChanged with the property name as a string literal. HasChanges returns the
 * inherited IsChanged flag and SetUnchanged clears it, with no other state involved.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class DeclDepartureTransport : StateTrackingEntity
    {
        public DeclDepartureTransport()
        {
        }

        #region Private members
        private int _dTMID;
        private int _dID;
        private int _sequenceNumber;
        private int _transportMeansType;
        private string _iDNo;
        private string _nationality;
        #endregion

        #region Public members
        public int DTMID
        {
            get { return _dTMID; }
            set
            {
                _dTMID = value;
                OnPropertyChanged("DTMID");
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

        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set
            {
                _sequenceNumber = value;
                OnPropertyChanged("SequenceNumber");
            }
        }

        public int TransportMeansType
        {
            get { return _transportMeansType; }
            set
            {
                _transportMeansType = value;
                // TransportMeansType is stored as a raw int with no range check, so any integer,
                // including 0 and negative numbers, is accepted.
                OnPropertyChanged("TransportMeansType");
            }
        }

        public string IDNo
        {
            get { return _iDNo; }
            set
            {
                _iDNo = value;
                // Null and empty strings are kept exactly as assigned.
                OnPropertyChanged("IDNo");
            }
        }

        public string Nationality
        {
            get { return _nationality; }
            set
            {
                _nationality = value;
                OnPropertyChanged("Nationality");
            }
        }
        #endregion

        public override bool HasChanges()
        {
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            // Only this object's flag is reset; the type has no collections.
            IsChanged = false;
        }
    }
}
