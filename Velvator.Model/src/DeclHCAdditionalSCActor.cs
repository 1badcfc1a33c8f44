/*
 * Holds one actor entry with SCAID, DHCID, a sequence number and a role/id string pair, each set
 * through a property that calls OnPropertyChanged after writing its field. DeclHouseConsignment
 * keeps these in its DeclHCAdditionalSCActors list, reads their IsChanged flag directly in its
 * HasChanges and sets it to false in its SetUnchanged.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class DeclHCAdditionalSCActor : StateTrackingEntity
    {
        public DeclHCAdditionalSCActor()
        {
        }

        #region Private members
        private int _sCAID;
        private int _dHCID;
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

        public int DHCID
        {
            get { return _dHCID; }
            set
            {
                _dHCID = value;
                // DHCID is a plain int, and nothing here keeps it equal to the DHCID of the
                // consignment whose list holds this object.
                OnPropertyChanged("DHCID");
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
            // When this object sits in a DeclHouseConsignment, the parent reads IsChanged itself
            // rather than calling this method.
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
        }
    }
}
