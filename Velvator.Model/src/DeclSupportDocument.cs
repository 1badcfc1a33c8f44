/*
 * Represents one supporting-document record of a declaration as a serializable entity. Every
 * property setter stores the new value first and then calls OnPropertyChanged with the property's
 * own name. It has no child collections, so HasChanges and SetUnchanged work only on the IsChanged
 * flag inherited from StateTrackingEntity.
 */
namespace Velvator.Model {
    using System;
    
    [Serializable]
    public class DeclSupportDocument : StateTrackingEntity
    {
        private int _sDID;
        private int _dID;
        private int _sequenceNumber;
        private string _docType;
        private string _docRefNo;
        /// <summary>
        /// Nullable, so a record may carry no line-item number at all, and a null here is distinct
        /// from zero.
        /// </summary>
        private Nullable<int> _docLineItemNo;
        private string _complOfInfo;
    
        public int SDID
        {
            get { return _sDID; }
            // Because the value is assigned before the notification, a handler that reads SDID
            // during it sees the new value; every setter below uses the same order.
            set { _sDID = value; OnPropertyChanged("SDID");}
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
    
        public Nullable<int> DocLineItemNo
        {
            get { return _docLineItemNo; }
            set { _docLineItemNo = value; OnPropertyChanged("DocLineItemNo");}
        }
    
        public string ComplOfInfo
        {
            get { return _complOfInfo; }
            set { _complOfInfo = value; OnPropertyChanged("ComplOfInfo");}
        }

        #region Change Tracking
        
        public override bool HasChanges()
        {
            return IsChanged;
        }

        /// <summary>
        /// Resets the flag so that HasChanges returns false until IsChanged is set again.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
        }
        #endregion
    }
}
