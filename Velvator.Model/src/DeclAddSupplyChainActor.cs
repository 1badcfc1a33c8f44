/*
 * Holds one actor entry with two integer ids, a sequence number, a role string and an id string.
 * Each setter writes its backing field and then calls OnPropertyChanged with a literal copy of the
 * property name. Change state lives in the inherited IsChanged flag, which HasChanges returns and
 * SetUnchanged clears.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class DeclAddSupplyChainActor : StateTrackingEntity
    {
        public DeclAddSupplyChainActor()
        {
        }
        #region Private members
        private int _sCAID;
        private int _dID;
        private int _sequenceNumber;
        private string _actorRole;
        private string _iDNo;
        #endregion

        #region Public members
        public int SCAID
        {
            get { return _sCAID; }
            set
            {
                _sCAID = value;
                OnPropertyChanged("SCAID");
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

        public string ActorRole
        {
            get { return _actorRole; }
            set
            {
                // Strings are stored as given, including null or empty values, because no setter
                // here validates or trims its input.
                _actorRole = value;
                OnPropertyChanged("ActorRole");
            }
        }

        public string IDNo
        {
            get { return _iDNo; }
            set
            {
                _iDNo = value;
                OnPropertyChanged("IDNo");
            }
        }

        #endregion

        public override bool HasChanges()
        {
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            // Only this object's flag is cleared, since it holds no child objects.
            IsChanged = false;
        }
    }
}
