/*
 * Holds one previous document of a declaration as a change-tracked row: PDID identifies the row,
 * DID links it to its declaration and SequenceNumber places it among the others. Each setter
 * stores the value and raises a notification. HasChanges and SetUnchanged work only on the
 * inherited IsChanged flag, and Declaration reaches them through DeclPrevDocuments.
 */
using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Previous document of a declaration (DID), in SequenceNumber order.
    /// </summary>
    [Serializable]
    public class DeclPrevDocument : StateTrackingEntity
    {
        /// <summary>
        /// PDID and DID are non-nullable ints, so a new row starts with 0 in both until they are
        /// set.
        /// </summary>
        private int _pDID;
        public int PDID
        {
            get { return _pDID; }
            set
            {
                _pDID = value;
                OnPropertyChanged("PDID");
            }
        }

        private int _dID;
        public int DID
        {
            get { return _dID; }
            set
            {
                _dID = value;
                OnPropertyChanged("DID");
            }
        }

        private int _sequenceNumber;
        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set
            {
                _sequenceNumber = value;
                OnPropertyChanged("SequenceNumber");
            }
        }

        private string _docType;
        public string DocType
        {
            get { return _docType; }
            set
            {
                _docType = value;
                OnPropertyChanged("DocType");
            }
        }

        /// <summary>
        /// DocType, DocRefNo and ComplOfInfo are free strings with no length or code-list check in
        /// this class.
        /// </summary>
        private string _docRefNo;
        public string DocRefNo
        {
            get { return _docRefNo; }
            set
            {
                _docRefNo = value;
                OnPropertyChanged("DocRefNo");
            }
        }

        private string _complOfInfo;
        public string ComplOfInfo
        {
            get { return _complOfInfo; }
            set
            {
                _complOfInfo = value;
                OnPropertyChanged("ComplOfInfo");
            }
        }

        /// <summary>
        /// Returns only this row's flag; the row owns no child rows to ask.
        /// </summary>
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
