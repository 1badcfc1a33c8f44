/*
 * Holds one actor entry keyed by SCAID, carrying a CIID, a sequence number and a role/id string
 * pair. Each setter writes its field and then calls OnPropertyChanged with a literal property
 * name. HasChanges returns the inherited IsChanged flag, and SetUnchanged sets it to false.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class DeclCIAdditSCActor : StateTrackingEntity
    {
        public DeclCIAdditSCActor()
        {
        }

        #region Private members

        private int _sCAID;
        private int _cIID;
        private int _sequenceNumber;
        private string _sCActorRole;
        private string _sCActorID;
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

        public int CIID
        {
            get { return _cIID; }
            set
            {
                _cIID = value;
                // CIID is a plain int, so an object that was never assigned one reads 0 rather
                // than null.
                OnPropertyChanged("CIID");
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

        public string SCActorRole
        {
            get { return _sCActorRole; }
            set
            {
                _sCActorRole = value;
                OnPropertyChanged("SCActorRole");
            }
        }

        public string SCActorID
        {
            get { return _sCActorID; }
            set
            {
                _sCActorID = value;
                OnPropertyChanged("SCActorID");
            }
        }
        #endregion

        public override bool HasChanges()
        {
            // Only this object's flag is reported, since it owns no child lists.
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
        }
    }
}
