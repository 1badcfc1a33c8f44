/*
 * Holds one reference entry with an id, a DID, a sequence number, a document reference string and
 * a type string. Each setter stores the value and then calls OnPropertyChanged with a literal copy
 * of the property name. HasChanges returns the inherited IsChanged flag, and SetUnchanged resets
 * it to false.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class DeclAdditionalReference : StateTrackingEntity
    {
        public DeclAdditionalReference()
        {
        }

        #region Private members
        private int _aRID;
        private int _dID;
        private int _sequenceNumber;
        private string _docRefNo;
        private string _refType;
        #endregion

        #region Public members
        public int ARID
        {
            get { return _aRID; }
            set
            {
                _aRID = value;
                // The notification fires after the field is written, so any handler reading ARID
                // already sees the new value.
                OnPropertyChanged("ARID");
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

        public string DocRefNo
        {
            get { return _docRefNo; }
            set
            {
                _docRefNo = value;
                OnPropertyChanged("DocRefNo");
            }
        }

        public string RefType
        {
            get { return _refType; }
            set
            {
                _refType = value;
                OnPropertyChanged("RefType");
            }
        }


        #endregion

        public override bool HasChanges()
        {
            // Reports the inherited flag only, with no comparison against earlier values.
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
        }
    }
}
