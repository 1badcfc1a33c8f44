/*
 * Holds one transport-document record of a declaration as a serializable entity. Its setters
 * assign the value and then call OnPropertyChanged with the property name, and change tracking
 * looks only at its own IsChanged flag because it has no child collections.
 */
namespace Velvator.Model {
    using System;
    
    [Serializable]
    public class DeclTransportDocument : StateTrackingEntity
    {
        private int _tDID;
        private int _dID;
        private int _sequenceNumber;
        private string _docType;
        private string _docRefNo;
    
        public int TDID
        {
            get { return _tDID; }
            set { _tDID = value; OnPropertyChanged("TDID");}
        }
    
        public int DID
        {
            get { return _dID; }
            set { _dID = value; OnPropertyChanged("DID");}
        }
    
        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set { _sequenceNumber = value; OnPropertyChanged("SequenceNumber");}
        }
    
        public string DocType
        {
            get { return _docType; }
            set { _docType = value; OnPropertyChanged("DocType");}
        }
    
        public string DocRefNo
        {
            get { return _docRefNo; }
            set { _docRefNo = value; OnPropertyChanged("DocRefNo");}
        }

        #region Change Tracking
        
        /// <summary>
        /// Returns the inherited flag as it is; no other member of this entity is checked.
        /// </summary>
        public override bool HasChanges()
        {
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
        }
        #endregion
    }
}
