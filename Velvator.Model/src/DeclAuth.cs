/*
 * Holds one authorisation entry: AuthID, DID, a sequence number, a type string and a reference
 * number string. Each setter assigns the backing field and then calls OnPropertyChanged with the
 * property's own name. The change state is the inherited IsChanged flag, which HasChanges returns
 * unchanged and SetUnchanged resets.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class DeclAuth : StateTrackingEntity
    {
        public DeclAuth()
        {
        }

        #region Private members
        private int _authID;
        private int _dID;
        private int _sequenceNumber;
        private string _authType;
        private string _referenceNumber;
        #endregion

        #region Public members
        public int AuthID
        {
            get { return _authID; }
            set
            {
                _authID = value;
                // Assigning the same AuthID again still triggers OnPropertyChanged, because the
                // setter does not check for equality.
                OnPropertyChanged("AuthID");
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

        public string AuthType
        {
            get { return _authType; }
            set
            {
                _authType = value;
                OnPropertyChanged("AuthType");
            }
        }

        public string ReferenceNumber
        {
            get { return _referenceNumber; }
            set
            {
                _referenceNumber = value;
                OnPropertyChanged("ReferenceNumber");
            }
        }
        #endregion

        public override bool HasChanges()
        {
            // This is a plain read of the inherited flag, and nothing in this class sets it to
            // true.
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
        }
    }
}
