/*
 * Seal entry with a sequence number and seal identifier. Its setters notify through
 * OnPropertyChanged, and its change check covers only its own IsChanged flag.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class DeclSeal : StateTrackingEntity
    {
        private int _dSID;
        private int _eID; 
        /// <summary>
        /// SequenceNumber is a plain int with no range check, so zero and negative values are
        /// stored as given.
        /// </summary>
        private int _sequenceNumber;
        private string _sealID;

        public int DSID
        {
            get { return _dSID; }
            set { _dSID = value; OnPropertyChanged("DSID"); }
        }

        public int EID
        {
            get { return _eID; }
            set { _eID = value; OnPropertyChanged("EID"); }
        }

        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set { _sequenceNumber = value; OnPropertyChanged("SequenceNumber"); }
        }

        public string SealID
        {
            get { return _sealID; }
            set { _sealID = value; OnPropertyChanged("SealID"); }
        }

        public override bool HasChanges()
        {
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
        }
    }
}
