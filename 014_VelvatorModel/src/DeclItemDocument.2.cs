namespace Velvator.Model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// A document attached to a goods item through DGIID. It tracks its own changes through
    /// StateTrackingEntity.
    /// </summary>
    [Serializable]
    public class DeclItemDocument : StateTrackingEntity
    {
        #region Primitive Properties

        private string _docTypeDescr;

        /// <summary>
        /// DocTypeDescr is NotMapped, so it is never saved or loaded by EF. It stays null after a
        /// query unless the caller fills it in.
        /// </summary>
        [NotMapped]
        public string DocTypeDescr
        {
            get
            {
                return _docTypeDescr;
            }
            set
            {
                _docTypeDescr = value;
                OnPropertyChanged("DocTypeDescr");
            }
        }
    
        private int _dGIID;
    
        /// <summary>
        /// DGIID is a non-nullable int here, so a document always points to an item id. The value 0
        /// stands for an item that has not been saved yet.
        /// </summary>
        public int DGIID
        {
            get
            {
                return _dGIID;
            }
            set
            {
                _dGIID = value;
                OnPropertyChanged("DGIID");
            }
        }
    
        private int _docID;
    
        public int DocID
        {
            get
            {
                return _docID;
            }
            set
            {
                _docID = value;
                OnPropertyChanged("DocID");
            }
        }
    
        private string _docType;
    
        public string DocType
        {
            get
            {
                return _docType;
            }
            set
            {
                _docType = value;
                OnPropertyChanged("DocType");
            }
        }
    
        private string _docRefNo;
    
        public string DocRefNo
        {
            get
            {
                return _docRefNo;
            }
            set
            {
                _docRefNo = value;
                OnPropertyChanged("DocRefNo");
            }
        }
    
        private string _complInfo;
    
        public string ComplInfo
        {
            get
            {
                return _complInfo;
            }
            set
            {
                _complInfo = value;
                OnPropertyChanged("ComplInfo");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// HasChanges returns the base flag alone. Setting the NotMapped DocTypeDescr also raises
        /// the flag, even though nothing changes in the database.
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
